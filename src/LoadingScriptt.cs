/*
 * Loading screen: reads the scene index saved under NextSceneToLoad (1 if unset), forces
 * landscape, and loads that scene asynchronously while filling the progress bar from the load's
 * progress each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScriptt : MonoBehaviour {

	public Image progressBarrr;
	float value;

	// Use this for initialization
	void Start () {
		
		int levelNumberNeedToLoad = PlayerPrefs.GetInt ("NextSceneToLoad", 1);

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		value = 0f;
		
		StartCoroutine(LoadLevel1(levelNumberNeedToLoad));

	}
	
	// Update is called once per frame
	void Update () {

	}

	IEnumerator LoadLevel1(int sceneIndex){
		
		AsyncOperation async = Application.LoadLevelAsync (sceneIndex);
		
		while (!async.isDone) {

																									
			progressBarrr.fillAmount = async.progress;																									
			yield return 0;

		}
	}
}
