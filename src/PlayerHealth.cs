/*
 * Tracks player health as a 0 to 1 value mirrored in the health bar fill. DecreasePlayerHealth
 * subtracts damage with vibration and a hit sound while health stays positive; on reaching zero it
 * disables collider detection and flags the mission as failed, only once. Setting isMediKitGet
 * refills health in steps each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	
	public Image healthBar;
	public float healthValue ;
	public bool isMediKitGet;

	GameObject levelhandlerObj;
	GameObject redBloddImage;
	GameObject PlayerHitImage;
	GameObject fpsMainn;
	GameObject blackSprite;
	bool isGameOver;
	bool isFirstAidAchieved;

	ScoreScript scoreObj;
	SoundPlayerScript soundObj;

	bool isVibrationOn ;
	// Use this for initialization
	void Start () {

		isMediKitGet = false;
		isGameOver = false;
		healthValue = 1f;
		levelhandlerObj = GameObject.Find ("LevelHandler");
		scoreObj = levelhandlerObj.GetComponent<ScoreScript> ();
		soundObj = levelhandlerObj.GetComponent<SoundPlayerScript> ();
		fpsMainn = levelhandlerObj.GetComponent<LevelHandler>().fpsMain;

		// Any stored value except "True" turns vibration off; a missing key counts as on.
		string localStatus = PlayerPrefs.GetString ("VibrationStatus", "True");
		if (localStatus == "True") {
			isVibrationOn = true;
		}
		else {
			isVibrationOn = false;
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if (isMediKitGet) {
			if (healthValue < 1) {
				// At 0.01 per frame, a refill from 0 takes about 100 frames.
				healthValue += 0.01f;
				healthBar.fillAmount = healthValue;
			}
			else
			{
				isMediKitGet = false;
			}
		}
	
	}
	
	public void  DecreasePlayerHealth ( float v ){
		
		healthValue -= v;
		
		if (healthValue > 0) {

			if(isVibrationOn){
				Handheld.Vibrate();
			}

			soundObj.PlayerHitSound();

			healthBar.fillAmount = healthValue;
		}
		else if (healthValue <= 0 && !isGameOver) {

			print("decrease");

			// false colider dectection
			fpsMainn.GetComponent<ColliderDetection>().enabled = false;

			// gameOVER calculation

			scoreObj.isMissionFailed = true ;

			isGameOver = true;


		}
	}
}
