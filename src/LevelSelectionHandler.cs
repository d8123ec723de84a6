/*
 * Drives the chapter picker. The arrow buttons step the static index rightArrowNo between
 * minimumRightVal and maximumRightVal, refresh the chapter number and image, toggle the arrows,
 * and show the lock when the index passes the cleared count read from PlayerPrefs.
 * MissionStartMethod stores the chosen level and the next scene, then loads the loading scene,
 * unless the lock is showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionHandler : MonoBehaviour {

	public Text missionStatmentText;
	public string[] allMissionStatments;
	public Sprite[] allLevelImages;
	public GameObject WarningDialog;
	public Text ChapterNumberText;
	public Image levelImageContainerButton;
	public GameObject rightArrowButton;
	public GameObject leftArrowButton;
	public GameObject lockSprite;

	/// <summary>
	/// It is static, so it keeps its value across scene loads; Start resets it to minimumRightVal.
	/// </summary>
	public static int rightArrowNo = 0;
	public int maximumRightVal = 9; // 0 - 9 => 10 
	public int minimumRightVal;
	public int initalAddVal = 1;
	public int initalClearedLevels;

	private int noOfClearedLevel;
	private SoundPlayerScript soundObj;

	// Use this for initialization
	void Start () {
		missionStatmentText.text = allMissionStatments [0];
		rightArrowNo = minimumRightVal;
		noOfClearedLevel = PlayerPrefs.GetInt ("NoOfLevelsCleared", initalClearedLevels);
		soundObj = this.GetComponent<SoundPlayerScript> ();

		print ("ClearedLevels" + initalClearedLevels);
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (1);
		}
	
	}

	public void RightArrowButton(){
		
		soundObj.PlayButtonClickSound ();

		if (rightArrowNo < maximumRightVal ) {
			rightArrowNo ++;
			print (rightArrowNo);
			// The shown number is the index plus one plus initalAddVal; for example, index 2 with
			// initalAddVal 1 shows 4.
			ChapterNumberText.text = (rightArrowNo + 1 + initalAddVal).ToString();
			leftArrowButton.SetActive (true);
			// Images are indexed relative to minimumRightVal, so allLevelImages needs at least
			// maximumRightVal - minimumRightVal + 1 entries.
			levelImageContainerButton.sprite = allLevelImages [rightArrowNo - minimumRightVal];
		}

		if (rightArrowNo >= maximumRightVal) {
			rightArrowButton.SetActive (false);
		}


		// Moving right only ever turns the lock on; it stays as it was while the index is still
		// within the cleared count.
		if (rightArrowNo > noOfClearedLevel) {
			lockSprite.SetActive (true);
		}
		 
	}
	
	public void LeftArrowButton(){
		
		soundObj.PlayButtonClickSound ();

		if ( rightArrowNo > minimumRightVal) {
			rightArrowNo --;
			ChapterNumberText.text = (rightArrowNo + 1 + initalAddVal).ToString ();
			levelImageContainerButton.sprite = allLevelImages [rightArrowNo - minimumRightVal];
			rightArrowButton.SetActive (true);
		}

		print(rightArrowNo);

		if(rightArrowNo <= minimumRightVal){
			leftArrowButton.SetActive(false);
			rightArrowButton.SetActive(true);
		}


		if(rightArrowNo  != noOfClearedLevel){
			lockSprite.SetActive(true);
		}

		// This runs after the != check, so it wins: the lock ends hidden whenever the index is at
		// or below the cleared count.
		if(rightArrowNo <= noOfClearedLevel){
			lockSprite.SetActive(false);
		}
		
	}


	public void MissionStartMethod(){

		soundObj.PlayButtonClickSound ();

		if(!lockSprite.activeInHierarchy){
			ShowIntersertialAdds();
			print("Mission Num"+rightArrowNo+ "is going to start");
			// Stored as index plus one; the splash scene reads SelectedLevel to choose its target.
			PlayerPrefs.SetInt("SelectedLevel", rightArrowNo + 1 ); // rightArrowNo + 1 --> exact level 
			PlayerPrefs.SetInt("NextSceneToLoad",(Application.loadedLevel + 3));
			Application.LoadLevel(8); // go to the selected mission 
		}
		else{
			WarningDialog.SetActive(true);
			print("this level is locked");
		}
	}

	public void BackButtonMethod(){
		soundObj.PlayButtonClickSound ();
		Application.LoadLevel (1);
	}

	// HELPER METHODS 

	void ShowIntersertialAdds(){
		AdsManager.Instance.ShowInterstitial ();
	}


}
