using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
public class status_withOutMecanim : MonoBehaviour {
	public int Health = 100;
	public enum Navmeshh{Attach,Detach}

	// Assign the GameObject to these Array :-
	public GameObject[] deadbody;
	public AudioClip[]hitsound;

	// Assign the animation Name to the String :-

	NavMeshAgent agent;
	private Vector3 velositydamage;

    private GameObject levelHandlerObj;
    private Text headShotLabel;
	// if you have a multiple dead animation then you can assign the number of animation or if you have only one dead animation then just ignore it...
	public string[] deathAnimationName;
	// if you have a multiple getting Hit animation then you can assign the number of animation or if you have only one getting hit animation then just ignore it...
	public string[] getHitAnimationName;

    private SoundPlayerScript soundObj;

    private ScoreScript scoreObj;
    public GameObject _deathBlood;
    public Navmeshh type;
	void Start(){
        levelHandlerObj = GameObject.Find("LevelHandler");
        headShotLabel = levelHandlerObj.GetComponent<LevelHandler>().HeadShotText;
        soundObj = levelHandlerObj.GetComponent<SoundPlayerScript>();
        scoreObj = levelHandlerObj.GetComponent<ScoreScript>();
		anim = transform.root.gameObject.GetComponent<Animation>();
		agent = transform.root.gameObject.GetComponent<NavMeshAgent>();
	}
	// This function is called when player hits and call Apply Damage Function....
	public void ApplyDamage(int damage,Vector3 velosity,int deadIndex){
        // Once dead, further hits are ignored so death, score and destroy run only once.
        if (Health <= 0)
        {
            return;
        }

		Health -= damage;
		velositydamage = velosity;
        if (Health > 0)
        {
            // Needs at least one hit animation name, or indexing throws.
            anim.Play(getHitAnimationName[Random.Range(0, getHitAnimationName.Length)]);
        }
		if(Health<=0){
           
			Dead(deadIndex);
		}
	}
    public void ApplyDamageWithHeadShot(int damage, Vector3 velosity, int deadIndex)
    {
        if (Health <= 0)
        {
            return;
        }

        Health -= damage;
        velositydamage = velosity;
        // A head shot that does not kill plays no hit animation.
        if (Health <= 0)
        {
            DeadWithHeadShot(deadIndex);
        }
    }
	public float destroyTime;
    Animation anim;
	public void Dead(int index)
	{

		anim.CrossFade(deathAnimationName [Random.Range (0, deathAnimationName.Length)]);

        soundObj.PlayEnemyDeathSound();
        
         headShotLabel.gameObject.SetActive(true);
         headShotLabel.text = "+10 Killed";
         scoreObj.myScore += 10;
  
		transform.root.gameObject.tag = "Untagged";
		// The agent is used only with Attach, so Detach objects may lack a NavMeshAgent.
		if(type == Navmeshh.Attach){
			agent.speed = 0f;
			agent.Stop (true);

		}
        // Runs after the root is untagged, so this body is not counted among the enemies.
        MedicalKitGenerator();
  
		Destroy (transform.root.gameObject,destroyTime);

	}
    public void DeadWithHeadShot(int index)
    {

        headShotLabel.gameObject.SetActive(true);
        headShotLabel.text = "+10 Killed";
		scoreObj.myScore += 10;
		
		anim.CrossFade(deathAnimationName [Random.Range (0, deathAnimationName.Length)]);

        soundObj.PlayEnemyDeathSound();
  
		transform.root.gameObject.tag = "Untagged";
		if(type == Navmeshh.Attach){
			agent.speed = 0f;
			agent.Stop (true);

		}
        MedicalKitGenerator();
		// Fixed 4 seconds, not destroyTime.
		Destroy (transform.root.gameObject, 4f);

    }

    public void MedicalKitGenerator()
    {
        GameObject[] enemy = GameObject.FindGameObjectsWithTag("Enemy");
        // No kit can drop when no "Enemy"-tagged objects remain.
        if (enemy.Length > 0)
        {
            // Integer Random.Range excludes the max: with 3 enemies it picks 2..9, so a kit drops
            // 1 time in 8.
            int randomRate = Random.Range(2, (enemy.Length + 7));
            if (randomRate == 5)
            {   
                scoreObj.isMediKitGenerated = true;
                Instantiate(Resources.Load("med_kit") as GameObject, transform.position, Quaternion.identity);

            }
        }
    }

    /// <summary>
    /// Like a killing hit it runs only once: an enemy already dead is left alone, and an exploded
    /// one is dead, so later hits are ignored. Drops no medical kit.
    /// </summary>
    public void DeadByExplosion()
    {
        if (Health <= 0)
        {
            return;
        }
        Health = 0;

        soundObj.PlayEnemyDeathSound();

        headShotLabel.gameObject.SetActive(true);
        headShotLabel.text = "+10 Killed";
        scoreObj.myScore += 10;

        Instantiate(_deathBlood, transform.position, Quaternion.identity);
        transform.root.gameObject.tag = "Untagged";
        if (type == Navmeshh.Attach)
        {
            agent.speed = 0f;
            agent.Stop(true);

        }
        Destroy(transform.root.gameObject, destroyTime);

    }
}
