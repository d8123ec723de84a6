/*
 * On enable, moves the player to newLocation, clears the count and places one random enemy at
 * position 0. Starting two seconds later and repeating every second, EnemyGenrator adds a random
 * enemy at a random position whenever fewer than four Enemy-tagged objects exist, stopping after
 * seven additions.
 */
using UnityEngine;

public class lvl24 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;
	
	public GameObject[] myEnemy;
	
	private int totalEnemiesGenerated;
	
	void Start () {
	}
	
	void OnEnable () 
	{
		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;

		totalEnemiesGenerated = 0;
		
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
		
		InvokeRepeating("EnemyGenrator", 2f, 1f);
	}
	
	void Update () {

	}
	
	void EnemyGenrator()
	{
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 4 && totalEnemiesGenerated < 7) {
			totalEnemiesGenerated++;
			Instantiate (myEnemy[Random.Range (0, myEnemy.Length)], allPositions[Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
		}
	}
}
