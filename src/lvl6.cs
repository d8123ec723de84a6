/*
 * On enable, moves the player to newLocation and spawns myEnemy[i] at allPositions[i] for i from 0
 * to 4. This is a fixed pairing with no randomness, so both arrays need at least five entries.
 */
using UnityEngine;

public class lvl6 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;

	public GameObject[] myEnemy;
	
	void Start () {

	}
	
	void OnEnable () 
	{
		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;

		Instantiate (myEnemy [0], allPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy [1], allPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy [2], allPositions[2].transform.position, Quaternion.identity);
		Instantiate (myEnemy [3], allPositions[3].transform.position, Quaternion.identity);
		Instantiate (myEnemy [4], allPositions[4].transform.position, Quaternion.identity);
		
	}

	void Update () {
	
	}
}
