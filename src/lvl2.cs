/*
 * On enable, moves the player to newLocation, spawns myEnemy at positions 0 and 3 and myEnemy22 at
 * position 4, then two seconds later EnemyGenrator adds one of each at positions 1 and 2.
 */
using UnityEngine;

public class lvl2 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;

	public GameObject myEnemy;
	public GameObject myEnemy22;

	void Start () {
	
	}
	
	void OnEnable () 
	{
		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;
		
		Instantiate (myEnemy, allPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy, allPositions[3].transform.position, Quaternion.identity);
		Instantiate (myEnemy22, allPositions[4].transform.position, Quaternion.identity);

		// This is a single delayed call, not a repeating one, so each enable spawns five enemies
		// in all.
		Invoke("EnemyGenrator", 2);
	}

	void Update () {
	
	}

	void EnemyGenrator()
	{
		Instantiate (myEnemy, allPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy22, allPositions[2].transform.position, Quaternion.identity);
	}
}
