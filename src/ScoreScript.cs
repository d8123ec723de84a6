using UnityEngine;

/// <summary>
/// The mission's score and state on LevelHandler. A failed mission ends once, when it is set,
/// whether scoring is on or not: the player's death sound, and play stops.
/// </summary>
public class ScoreScript : MonoBehaviour {

	public int myScore;
	public bool isMediKitGenerated;

	bool missionFailed;

	public bool isMissionFailed {
		get { return missionFailed; }
		set {
			if (value && !missionFailed) {
				GetComponent<SoundPlayerScript> ().PlayMyDeathSound ();
				Time.timeScale = 0.0f;
			}
			missionFailed = value;
		}
	}
}
