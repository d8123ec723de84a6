/*
 * On enable, shows indicator, sets up the mp5Gun pickup from PlayerPrefs, moves the player to
 * newLocation and spawns enemies at positions 0, 7 and 8, plus a slander prefab. Delayed calls
 * then add an enemy at position 2, add up to three more at the spot farthest from the main camera,
 * and show the cylinder dialog while PlayerPrefs has not recorded it. Update pauses the game for
 * the mp5 dialog when the player nears the gun.
 */
using UnityEngine;

public class lvl5 : MonoBehaviour {

	public GameObject myPlayer;
	public GameObject newLocation;

	public GameObject[] allPositions;

	public GameObject[] myEnemy;
	
	private int totalEnemiesGenerated;

	public GameObject indicator;
	public GameObject salnderPos;
	public GameObject slander;
	public GameObject alertDialogCylinder;
	public GameObject alertDialogMp5Gun;
	public GameObject mp5Gun;
	public GameObject alertArrow;
	
	private bool isalertDialogFormp5Gen;
	
	void Start () {
		
	}
	
	void OnEnable () 
	{
		indicator.SetActive (true);

		// The flag must be reset before Mp5CheckerMethod runs, because that method may set it to
		// true; reversing the order would clear the value it just set.
		isalertDialogFormp5Gen = false;

		Mp5CheckerMethod ();

		totalEnemiesGenerated = 0;
		
		myPlayer.transform.position = newLocation.transform.position;
		myPlayer.transform.rotation = newLocation.transform.localRotation;
		
		Invoke ("EnemyG", 4f);
		
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[7].transform.position, Quaternion.identity);
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[8].transform.position, Quaternion.identity);
		
		Instantiate (slander, salnderPos.transform.position, Quaternion.identity);
		InvokeRepeating("EnemyGenrator", 2f, 1f);
		Invoke ("DialogGenerator", 4f);
	}
	
	void Update () 
	{
		if (mp5Gun.activeInHierarchy) 
		{
			float distance = Vector3.Distance(mp5Gun.transform.position, myPlayer.transform.position);
			// The flag makes this fire once per enable: within 10 units the dialog opens, and a
			// timeScale of 0 freezes scaled time.
			if(distance <= 10 && !isalertDialogFormp5Gen)
			{
				isalertDialogFormp5Gen = true;
				alertDialogMp5Gun.SetActive(true);
				Time.timeScale = 0f;
			}
		}
	}
	
	void EnemyGenrator()
	{
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 2 && totalEnemiesGenerated < 3) {
			totalEnemiesGenerated++;
			int index = GetFarestDistance();
			Instantiate (myEnemy[Random.Range (0, myEnemy.Length)], allPositions[index].transform.position, Quaternion.identity);
		}
	}
	
	int GetFarestDistance()
	{
		// Positions under one unit from the camera never win, and >= lets a later tie win, so
		// distances 0.5, 6, 6 give index 2.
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

	void DialogGenerator()
	{
		string cylinderAlertDialog = PlayerPrefs.GetString ("CylinderAlertDialog", "False");
		if(cylinderAlertDialog == "False")
		{
			alertDialogCylinder.SetActive (true);
			PlayerPrefs.SetString ("CylinderAlertDialog", "True");
			Time.timeScale = 0f;
		}
	}
	
	void Mp5CheckerMethod ()
	{
		int mp5Anim = PlayerPrefs.GetInt ("MP5_AnimAvailable", 0);

		// While MP5_AnimAvailable is still 0, the gun and arrow are shown; otherwise the flag is
		// set, so Update never opens the mp5 dialog.
		if (mp5Anim == 0) 
		{
			alertArrow.SetActive(true);
			mp5Gun.SetActive(true);
		}
		else
		{
			isalertDialogFormp5Gen = true;
		}

		print ("Alert dialog" + isalertDialogFormp5Gen);
	}

	void EnemyG()
	{
		Instantiate (myEnemy [Random.Range (0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
	}
}
