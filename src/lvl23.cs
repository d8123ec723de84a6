/*
 * On enable, moves the player to newLocation, resets the count and spawns one random enemy at
 * position 0. From two seconds on, EnemyGenrator runs each second and, while fewer than three
 * Enemy-tagged objects exist, adds a random enemy at a random position, up to seven additions.
 */
using UnityEngine;

public class lvl23 : MonoBehaviour {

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
		if (allEnemies.Length < 3 && totalEnemiesGenerated < 7) {
			totalEnemiesGenerated++;
			Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions [Random.Range (0, allPositions.Length)].transform.position, Quaternion.identity);
		}
	}
}
