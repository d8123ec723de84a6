/*
 * Initializes Unity Ads with the Android game ID from UtilityClass 1.5 seconds after Start.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHandler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		Invoke ("InitializeUnityAd", 1.5f);
	}

	void Update () {
	
	}

	void InitializeUnityAd(){
		Advertisement.Initialize (UtilityClass.Unity_AndroidID);
	}


}
