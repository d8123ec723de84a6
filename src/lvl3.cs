/*
 * On enable, resets the count, moves the player to newLocation and spawns one random enemy at
 * position 0. From two seconds on, EnemyGenrator checks each second and, while fewer than two
 * Enemy-tagged objects exist, adds a random enemy at a random position, up to five additions.
 */
using UnityEngine;

public class lvl3 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;
	
	public GameObject[] myEnemy;
	
	private int totalEnemiesGenerated;
	
	void Start () {
	
	}
	
	void OnEnable () 
	{
		totalEnemiesGenerated = 0;
		
		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;
		
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);

		InvokeRepeating("EnemyGenrator", 2f, 1f);
	}

	void Update () {
	}

	void EnemyGenrator()
	{
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 2 && totalEnemiesGenerated < 5) {
			totalEnemiesGenerated++;
			Instantiate (myEnemy[Random.Range (0, myEnemy.Length)], allPositions[Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
		}
	}
}
