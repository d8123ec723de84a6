using UnityEngine;

/// <summary>
/// The mission's score and state on LevelHandler. A failed mission ends once: the player's death
/// sound, and play stops.
/// </summary>
public class ScoreScript : MonoBehaviour {

	public int myScore;
	public bool isMediKitGenerated;
	public bool isMissionFailed;

	bool isMissionEnded;
	SoundPlayerScript soundObj;

	void Start () {
		soundObj = GetComponent<SoundPlayerScript> ();
	}

	void Update () {
		if (isMissionFailed && !isMissionEnded) {
			isMissionEnded = true;
			soundObj.PlayMyDeathSound ();
			Time.timeScale = 0.0f;
		}
	}
}
