/*
 * On enable, moves the player to newLocation, places a random enemy at positions 0 to 2 and starts
 * a 0.1-second top-up that adds an enemy whenever fewer than four Enemy-tagged objects exist.
 * Update adds one timed spawn whenever gameTimer runs out, ten times, and then cancels the top-up.
 */
using UnityEngine;

public class lvl26 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;

	public GameObject[] myEnemy;

	private int totalEnemiesGenerated;
	public GameObject slanderPos;
	private bool isSlanderGenerated;
	public GameObject slander;
	public float gameTimer = 6f;
	public float increasingRateValue = 0.05f;

	void Start () {
	}
	
	void OnEnable () 
	{
		newLocation.SetActive (true);

		isSlanderGenerated = false;
		totalEnemiesGenerated = 0;

		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;
		
		InvokeRepeating("EnemyGenrator", 0.1f, 0.1f);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
		
	}

	void EnemyGenrator()
	{
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 4) {
			// Start index 3 keeps top-ups off the opening positions.
			Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[Random.Range (3, allPositions.Length)].transform.position, Quaternion.identity);
		}
	}

	void Update () {
		gameTimer -= Time.deltaTime;
		if(gameTimer <= 0 && totalEnemiesGenerated < 10)
		{
			totalEnemiesGenerated++;
			increasingRateValue += 1;
			// Example from the defaults 6 and 0.05: the waits after each spawn are 10.95, 9.95 and
			// onward, until the tenth, 1.95, is clamped to 2.
			gameTimer = 12 - increasingRateValue;
			if(gameTimer <= 2)
			{
				gameTimer = 2;
			}
			
			// Timed spawns use the same range from index 3, so allPositions needs at least four
			// entries.
			Instantiate (myEnemy[Random.Range (0, myEnemy.Length)], allPositions[Random.Range (3, allPositions.Length)].transform.position, Quaternion.identity);
		}
		else if(totalEnemiesGenerated >= 10)
		{
			CancelInvoke("EnemyGenrator");
		}
	}
}
