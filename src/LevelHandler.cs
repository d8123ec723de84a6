using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level hub on the scene object named LevelHandler: the scene objects the other scripts read.
/// </summary>
public class LevelHandler : MonoBehaviour {

	public GameObject player;
	public GameObject HudPanel;
	public GameObject gunView;
	public GameObject fpsMain;
	public GameObject bloodImage;
	public GameObject gunPickerBtn;
	public Text HeadShotText;

	/// <summary>
	/// Picking the pistol in level 1 arms the player as ScriptEnabler does for the other levels.
	/// </summary>
	public void GunPicker () {
		gunView.SetActive (true);
		GetComponent<ScoreScript> ().enabled = true;
		fpsMain.GetComponent<ColliderDetection> ().enabled = true;
		gunPickerBtn.SetActive (false);
	}
}
