/*
 * On enable, moves the player to newLocation and starts a 0.1-second check that spawns a random
 * enemy, and sometimes a slander prefab, whenever fewer than two Enemy-tagged objects exist.
 * Update spawns one more enemy each time gameTimer runs out, twenty times, then cancels the check.
 */
using UnityEngine;

public class lvl25 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;

	public GameObject[] myEnemy;

	private int totalEnemiesGenerated;
	public GameObject slanderPos;
	private bool isSlanderGenerated;
	public GameObject slander;
	public float gameTimer = 10f;		
	public float increasingRateValue = 0.01f;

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
	}

	void EnemyGenrator()
	{
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 2) {
			// The int bound 7 is exclusive, so values 2 to 6 come up, and 5 comes up about one
			// time in five.
			int rndValue = Random.Range(2 , 7);
			if(rndValue == 5)
			{
				Instantiate (slander, slanderPos.transform.position, Quaternion.identity);
			}
			Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[Random.Range (0, allPositions.Length)].transform.position, Quaternion.identity);
		}
	}

	void Update () {

		gameTimer -= Time.deltaTime;		
		if(gameTimer <= 0 && totalEnemiesGenerated < 20)
		{
			totalEnemiesGenerated++;
			increasingRateValue += 1;
			// From the defaults 10 and 0.01, the waits run 10.99, 9.99 and so on; from the tenth
			// spawn on they are clamped to 2.
			gameTimer = 12 - increasingRateValue;
			if(gameTimer <= 2)
			{
				gameTimer = 2;
			}
			Instantiate (myEnemy[Random.Range (0, myEnemy.Length)], allPositions[Random.Range (0, allPositions.Length)].transform.position, Quaternion.identity);
		}
		else if(totalEnemiesGenerated >= 20)
		{
			CancelInvoke("EnemyGenrator");
		}
	}
}
