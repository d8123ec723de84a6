/*
 * On enable, moves the player to the position and local rotation of newLocation and spawns one
 * randomly chosen enemy prefab at each of positions 0, 1 and 2; nothing more spawns afterwards.
 */
using UnityEngine;

public class lvl4 : MonoBehaviour {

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
		
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
	}

	void Update () {
	
	}
}
