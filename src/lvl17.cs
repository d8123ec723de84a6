/*
 * On enable, moves the player to newLocation and spawns a random enemy at positions 0 to 2, plus a
 * slander prefab at salnderPos. From two seconds on, EnemyGenrator runs each second and adds one
 * enemy at the position farthest from the main camera, while fewer than five Enemy-tagged objects
 * exist and fewer than eight have been added.
 */
using UnityEngine;

public class lvl17 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;

	public GameObject[] myEnemy;

	private int totalEnemiesGenerated;
	public GameObject salnderPos;
	public GameObject slander;

	void Start () {

	}
	
	void OnEnable () 
	{
		totalEnemiesGenerated = 0;

		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;
		
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
		
		Instantiate (slander, salnderPos.transform.position, Quaternion.identity);
		InvokeRepeating("EnemyGenrator", 2f, 1f);
	}
	
	void Update () {

	}

	void EnemyGenrator()
	{
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 5 && totalEnemiesGenerated < 8) {
			totalEnemiesGenerated++;
			int index = GetFarestDistance();
			Instantiate (myEnemy[Random.Range (0, myEnemy.Length)], allPositions[index].transform.position, Quaternion.identity);
			// The sixth added enemy also brings a second slander instance at salnderPos.
			if(totalEnemiesGenerated == 6)
			{
				Instantiate (slander, salnderPos.transform.position, Quaternion.identity);
			}
		}
	}

	int GetFarestDistance()
	{
		// Starting at one unit means positions closer than that never win and index 0 is the
		// fallback; with >= a later tie wins, so distances 3, 7, 7 return index 2.
		float maxDistanceTemp = 1;
		int lastIndex = 0;
		int index = 0;
		for (index = 0; index < allPositions.Length; index++) 
		{
			float distance = Vector3.Distance(allPositions[index].transform.position, Camera.main.transform.position);
			if(distance >= maxDistanceTemp)
			{
				maxDistanceTemp = distance;
				lastIndex = index;
			}
		}
		return lastIndex;
	}
}
