using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Walks toward the camera, stops within 10 units, and enables its child EnemyFire only while a ray
/// toward the player hits the player.
/// </summary>
public class Enemy_Terror2AI : MonoBehaviour {

	NavMeshAgent agent;
	GameObject playerTarget;
	SphereCollider col;
	bool isReadyForFire;

	public GameObject firePoint;
	Animator anim;
	void Start () {
		
		anim = GetComponent<Animator> ();
		isReadyForFire = false;
		playerTarget = GameObject.FindGameObjectWithTag ("Player");
		col = GetComponent<SphereCollider> ();
		agent = GetComponent<NavMeshAgent> ();
		// Re-targets the camera every 7 s after a 1 s delay, so the path follows a moving player.
		InvokeRepeating ("ChangeDestination", 1, 7);

		agent.SetDestination (Camera.main.transform.position);

	}

	// Update is called once per frame
	void Update () {
		
		Vector3 directionToPlayer = playerTarget.transform.position - transform.position;
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (playerTarget.transform.position - transform.position), Time.deltaTime * 1.0f);
		if (agent.remainingDistance <= 10) {
			
			anim.SetBool ("isReached", true); // returns to the idle state 
			
			agent.Stop (true);
			
			agent.speed = 0;

			
			RaycastHit hit;
			

			// No max distance is given, so the ray reaches the player at any range unless
			// something is in between.
			if ( Physics.Raycast( transform.position, directionToPlayer, out hit ))
			{
				// draw a line
				
				Debug.DrawLine (transform.position, hit.point);
				
				// check if the raycast hit a player 
				
				if( hit.transform.tag == "Player")
				{
					print("Firing");
					// Each frame the player is in view queues another call, and firing turns on 1
					// s after the first one; losing sight cancels the queued calls.
					Invoke("StartFiringMethod", 1);
				}
				else{
					print("stop Firing");
					CancelInvoke("StartFiringMethod");
					GetComponentInChildren<EnemyFire>().enabled = false;
					if(isReadyForFire == false ){
						isReadyForFire = true;
					}
				}
				
			}
		}
		
		else if ( agent.remainingDistance > 10){

			agent.Resume ();
			
			agent.speed = 2;

			CancelInvoke("StartFiringMethod");
			GetComponentInChildren<EnemyFire>().enabled = false;

			anim.SetBool ("isReached", false);
			
		}

	}

	void ChangeDestination (){
		
		// Once the tag is no longer "Enemy", the repeating re-target cancels itself.
		if (tag == "Enemy" ) {
			agent.destination = Camera.main.transform.position;
		}
		else{
			CancelInvoke("ChangeDestination");
		}
		
		
	}

	void StartFiringMethod(){
		GetComponentInChildren<EnemyFire> ().enabled = true;
	}
	
}
