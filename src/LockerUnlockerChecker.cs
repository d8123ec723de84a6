/*
 * Hides the lock of each cleared level on the menu, using the count of cleared levels saved in
 * PlayerPrefs, and marks the menu as shown.
 */
using UnityEngine;

public class LockerUnlockerChecker : MonoBehaviour
{

    int noOfClearedLevelForMode1;
    public GameObject[] alLocksForModeOne;

    GameObject lvlHandler;
    SoundPlayerScript soundObj;

    // Use this for initialization
    void Start()
    {
        noOfClearedLevelForMode1 = PlayerPrefs.GetInt("NoOfLevelsCleared", 0);
        DisbaleAllClearLevelsLockForModeOne(noOfClearedLevelForMode1);

        lvlHandler = GameObject.Find("MenuHandler");
        SplashScript.isMenuShown = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void DisbaleAllClearLevelsLockForModeOne(int noOfLevelsClear)
    {
        print("No of Clear level for mode One :" + noOfLevelsClear);

        // The bound is inclusive, so the next level opens too: with 3 cleared, locks 0 to 3 are
        // hidden, and index 20 is always left alone.
        for (int i = 0; i <= noOfLevelsClear; i++)
        {
            if (i != 20)
            {
                alLocksForModeOne[i].SetActive(false);
            }
        }

    }

}
