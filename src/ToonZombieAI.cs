/*
 * Zombie that walks a NavMeshAgent toward the main camera and re-aims every second. After a
 * one-second start delay, while tagged Enemy, it slows and damages the player by 0.1 each second
 * once within attackDistance, and runs at agentRunSpeed inside alertToRunDistance.
 */
using UnityEngine;
using UnityEngine.AI;

public class ToonZombieAI : MonoBehaviour {

	NavMeshAgent agent;
	public float agentSpeed =1f;
	public float agentRunSpeed = 3;
	public float attackDistance = 2;
	public float alertToRunDistance = 8;

	bool isGameStart;
	Animator anim;

	GameObject lvlHandler;
	GameObject myPlayer;
	PlayerHealth playerHealthObj;
	GameObject redBloodImage;
	float healthDecreaseRatioTime;

	void Start () {
		healthDecreaseRatioTime = 1f;
		 agent = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animator> ();

		// The int range is 3 to 5, so the calm walk clip plays for about one zombie in three.
		int randomAnimSelectorrr = Random.Range (3, 6);
		if (randomAnimSelectorrr == 4) {
			anim.Play("TZ_calm-C_walk");
		}
		isGameStart = false;
		// Until GameStarter runs a second later, Update does nothing.
		Invoke ("GameStarter", 1);

		agent.transform.LookAt (Camera.main.transform.position);

		agent.destination = Camera.main.transform.position;

		InvokeRepeating ("FollowMainCamera", 1, 1);

		lvlHandler = GameObject.Find ("LevelHandler");
		myPlayer = lvlHandler.GetComponent<LevelHandler> ().player;
		playerHealthObj = myPlayer.GetComponent<PlayerHealth> ();

		redBloodImage = lvlHandler.GetComponent<LevelHandler> ().bloodImage;

	}
	
	// Update is called once per frame
	void Update () {

		

		if(isGameStart){


			// The countdown is not reset when the zombie leaves this range, so a partly counted
			// second carries over.
			if (agent.remainingDistance <= attackDistance && this.tag == "Enemy") {
				
				agent.speed = 0.2f;

				// Counts down one second between hits; each hit also shows the blood image.
				healthDecreaseRatioTime -= Time.deltaTime ;
				if( healthDecreaseRatioTime <= 0 ){
					playerHealthObj.DecreasePlayerHealth(0.1f);
					healthDecreaseRatioTime = 1f ;


					// blood feedback 

					redBloodImage.SetActive(true);

				}


				anim.SetBool ("isAttack", true);
				
			} 
			 
			else if (agent.remainingDistance > attackDistance && agent.remainingDistance <= alertToRunDistance && this.tag == "Enemy") {
				agent.Resume ();				
				agent.speed = agentRunSpeed;				
				anim.SetBool ("isRun", true);
			}
		}
		
	}
	
	
	void GameStarter (){
		isGameStart = true;
		
	}

	void FollowMainCamera(){

		agent.destination = Camera.main.transform.position;
	}
}
