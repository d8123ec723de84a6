/*
 * On enable, moves the player to newLocation and places myEnemy and myEnemy2 at positions 0 and 1.
 * Six seconds later, EnemyGenrator adds three more spawns and schedules EE five seconds after that
 * for the last two, so allPositions needs six entries.
 */
using UnityEngine;

public class lvl22 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;
	
	public GameObject myEnemy;
	public GameObject myEnemy2;
	public GameObject myEnemy3;
	public GameObject slander;
	
	void Start () {
	}
	
	void OnEnable () 
	{
		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;
		
		Instantiate (myEnemy, allPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy2, allPositions[1].transform.position, Quaternion.identity);
		
		Invoke("EnemyGenrator", 6);
	}
	
	void Update () {

	}
	
	void EnemyGenrator()
	{
		Instantiate (myEnemy2, allPositions[3].transform.position, Quaternion.identity);
		Instantiate (myEnemy, allPositions[4].transform.position, Quaternion.identity);
		// Length - 3 is an exclusive bound, so the slander never lands on the last three
		// positions; with six positions it uses index 0, 1 or 2.
		Instantiate (slander, allPositions[Random.Range(0, allPositions.Length - 3)].transform.position, Quaternion.identity);
		Invoke("EE", 5);
	}

	void EE()
	{
		Instantiate (myEnemy, allPositions[4].transform.position, Quaternion.identity);
		Instantiate (myEnemy3, allPositions[5].transform.position, Quaternion.identity);
	}
}
