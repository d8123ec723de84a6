/*
 * Moves this object toward a ring of five scene objects found by name, turning to face each one,
 * and switches to the next once within minimumDistance, wrapping from the last back to the first.
 */
using UnityEngine;

public class PathFinder : MonoBehaviour {

	GameObject[] wayPoints = new GameObject[5];
	GameObject currentWayPoint;
	int currentIndex;
	public float moveSpeed ;

	float minimumDistance = 2f;

	// Use this for initialization
	void Start () {

		AssignPositions ();
		currentWayPoint = wayPoints [0];
		currentIndex = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

		MoveTowardWaypoint ();

		if( Vector3.Distance(currentWayPoint.transform.position , transform.position) < minimumDistance){
			currentIndex ++ ;
			// Index 4 is the last, so stepping past it wraps to 0.
			if(currentIndex > wayPoints.Length -1){
				currentIndex = 0;
			}
			currentWayPoint = wayPoints[currentIndex];
		}
	
	}

	void MoveTowardWaypoint(){
		Vector3 lookAtPoint = currentWayPoint.transform.position - transform.position;
		// Normalizing the direction keeps the step at moveSpeed units per second, whatever the
		// distance.
		Vector3 resultCalc = (lookAtPoint.normalized) * moveSpeed * Time.deltaTime;
		transform.position += resultCalc;
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (lookAtPoint), 1f * Time.deltaTime);
	}

	void AssignPositions(){
		wayPoints [0] = GameObject.Find ("googleAnalyticss");
		wayPoints [1] = GameObject.Find ("p2");
		wayPoints [2] = GameObject.Find ("p3");
		wayPoints [3] = GameObject.Find ("p4");
		wayPoints [4] = GameObject.Find ("p5");
	}
}
