/*
 * When enabled, reads the selected level from PlayerPrefs and turns on the matching level script
 * named in classesName. Levels other than 1 also activate the gun view, scoring and collider
 * detection found through LevelHandler. The saved sound value sets the global listener volume.
 */
using UnityEngine;

public class ScriptEnabler : MonoBehaviour {

    public string[] classesName;
    private GameObject lvlHandler;
    private GameObject gunView;
    private GameObject fpsMain;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable()
    {
         lvlHandler = GameObject.Find("LevelHandler");
         gunView = lvlHandler.GetComponent<LevelHandler>().gunView;
         fpsMain = lvlHandler.GetComponent<LevelHandler>().fpsMain;
        int num = PlayerPrefs.GetInt("SelectedLevel", 1);
        EnableDesiredScript(num);
        if (num != 1)
        {
            gunView.SetActive(true);
            lvlHandler.GetComponent<ScoreScript>().enabled = true;
            fpsMain.GetComponent<ColliderDetection>().enabled = true;
        }
    }

    void EnableDesiredScript(int levlNum)
    {
        (GetComponent(classesName[levlNum-1]) as MonoBehaviour).enabled = true;
        float soundValue = PlayerPrefs.GetFloat("SoundValue", 1f);
        AudioListener.volume = soundValue;
    }
}
