/*
 * Drives an alien enemy on a NavMesh. After a three-second start delay it chases its target every
 * frame; within attackDistance it either stops and shoots through firePoint or stops and strikes
 * by hand on a two-second timer. Animation goes through an Animator or a legacy Animation
 * component, chosen by type. enemyFinder runs every two seconds and takes the object tagged Player
 * whenever no target is set.
 */
using UnityEngine;
using UnityEngine.AI;

public class TaldaTro_Alien_AI : MonoBehaviour {




	public enum AnimationControllerType {
		anim_animator,
		anim_animation
	}

	public enum EnemyType {
		AttackUsingFire = 0,
		AttackUsingHands = 1
	}


	Animator animtor_object;
	Animation animtion_object;

	NavMeshAgent agent;
	public GameObject my_target;
	public GameObject firePoint;

	public  AnimationControllerType type;
	public  EnemyType enemy_type;



	bool isGameStart;
	public float myRunningSpeed  = 2f;
	public float attackDistance = 15f;
	float attackInterval = 2f;
	public float attackImpact = 0.1f;



	// Use this for initialization
	void Start () {
		isGameStart = false;
		Invoke ("GameStarter", 3f);
		agent = GetComponent<NavMeshAgent> ();

		if (type == AnimationControllerType.anim_animator) {
			animtor_object = GetComponent<Animator> ();
		} else if (type == AnimationControllerType.anim_animation) {
			animtion_object = GetComponent<Animation> ();
		}

		InvokeRepeating ("enemyFinder",1f,2f);
		
	}
	
	// Update is called once per frame
	void Update () {

		if (isGameStart) {
			DecisionMaker ();
		}

	}

	void DecisionMaker()
	{
		if (my_target != null) {
			agent.destination = my_target.transform.position;

		
						if (agent.remainingDistance <= attackDistance) {


			if (enemy_type == EnemyType.AttackUsingFire) {
				Firing ();
			} else if (enemy_type == EnemyType.AttackUsingHands) {
				// The hand attack always drives the Animator, so this path needs type set to
				// anim_animator.
				animtor_object.SetBool ("isFoundEnemy", true);
				animtor_object.SetBool ("isRun", false);
				agent.speed = 0f;
				AttackingByHands ();
			}
				} else {
					// Leaving range hides the fire effect and restores the running speed.
					if (firePoint) {
						firePoint.SetActive (false);
					}
					if (type == AnimationControllerType.anim_animator) {
						animtor_object.SetBool ("isFoundEnemy", false);
						animtor_object.SetBool ("isRun", true);
					} else {
						animtion_object.CrossFade ("walk_with_aim");
					}
					agent.speed = myRunningSpeed;
			print("Stop");
				}
		}
	}

	void enemyFinder()
	{
		if (my_target == null) {

			GameObject playerObj = GameObject.FindGameObjectWithTag ("Player");
			my_target = playerObj;
		}
	}














	void Firing()
	{
		firePoint.SetActive (true);
		// Scaling by Time.deltaTime makes the alien turn gradually toward the target instead of
		// snapping to face it.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (my_target.transform.position - transform.position), Time.deltaTime);
		if (type == AnimationControllerType.anim_animator) {
			animtor_object.SetBool ("isFoundEnemy", true);
			animtor_object.SetBool ("isRun", false);
		} else {
			animtion_object.CrossFade ("Shoot");
		}
		agent.speed = 0f;
	}

	void GameStarter()
	{
		isGameStart = true;
	}

	void AttackingByHands()
	{
		// The countdown only runs while in hand range; at zero it deals attackImpact, shakes the
		// player's camera and resets to two seconds.
		attackInterval -= Time.deltaTime;
		if (attackInterval <= 0) {
			my_target.GetComponent<PlayerHealth>().DecreasePlayerHealth (attackImpact);
			my_target.GetComponentInChildren<CameraShakee> ().enabled = true;
			attackInterval = 2f;
		}
	}


}
