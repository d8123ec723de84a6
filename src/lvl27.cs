/*
 * On enable, moves the player to newLocation, spawns a random enemy at positions 0, 1 and 2 and a
 * slander prefab at salnderPos. Each second from two seconds on, EnemyGenrator places one enemy at
 * the position farthest from the main camera, as long as fewer than five Enemy-tagged objects
 * exist and fewer than eight have been placed.
 */
using UnityEngine;

public class lvl27 : MonoBehaviour {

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
			// Reaching six placements also spawns a second slander instance at salnderPos.
			if(totalEnemiesGenerated == 6)
			{
				Instantiate (slander, salnderPos.transform.position, Quaternion.identity);
			}
		}
	}

	int GetFarestDistance()
	{
		// Positions less than one unit from the camera can't win, leaving index 0 as the fallback;
		// >= lets a later tie win, so distances 2, 9, 9 give index 2.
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
