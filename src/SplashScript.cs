/*
 * Startup scene that keeps the screen awake and asynchronously loads a scene chosen as an offset
 * from the current build index, showing the load progress in a bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScript : MonoBehaviour {

	public Image progressBarrr;
	float value;

	public static bool isMenuShown = false;

	private  int levelNumberNeedToLoad;

	// Use this for initialization
	void Start () {
		
		// dont sleep on startup
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		int selectedLevelValue = PlayerPrefs.GetInt ("SelectedLevel", 1); // where to go in mission tab 

		print ("Current level number" +selectedLevelValue);

		// Before the menu has been shown the offset is 1; afterwards, a SelectedLevel below 11
		// gives offset 2 and 11 or more gives 3.
		if (isMenuShown == true ) {
				
			if(selectedLevelValue < 11){
				levelNumberNeedToLoad = 2;
			}
			else{
				levelNumberNeedToLoad = 3;
			}
		
		}
		else if (isMenuShown == false){
			levelNumberNeedToLoad = 1;
		}

		value = 0f;
		
		StartCoroutine(LoadLevel1() );
	
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	IEnumerator LoadLevel1(){
		
		AsyncOperation async = Application.LoadLevelAsync(Application.loadedLevel + levelNumberNeedToLoad);
		
		while (!async.isDone) {
			
																									
			progressBarrr.fillAmount = async.progress;																									
			yield return 0;

		}
	}
}
