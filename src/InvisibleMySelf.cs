using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InvisibleMySelf : MonoBehaviour {

	public Image blood;
	GameObject lvlHandler;
	GameObject myPlayer;
	GameObject HudPanel;
	bool isboss;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Runs on every enable, so the fade restarts each time the object is shown.
	/// </summary>
	void OnEnable (){
		lvlHandler = GameObject.Find ("LevelHandler");
		
		myPlayer = lvlHandler.GetComponent<LevelHandler> ().player;
		HudPanel = lvlHandler.GetComponent<LevelHandler> ().HudPanel;
		
		StartCoroutine (Fade ());
	}

	void Update () {

	}

	public void DisableMee (){
		this.gameObject.SetActive (false);
	}

	IEnumerator Fade() {
		
		// Alpha falls from 1 in steps of 0.1 every 0.05 s, about eleven steps or roughly 0.55 s,
		// then the image hides, so the next bite shows it and fades it again.
		for (float f = 1f; f >= 0; f -= 0.1f) {
			Color c = blood.GetComponent<Image>().color;
			c.a = f;
			blood.GetComponent<Image>().color = c;

			yield return new WaitForSeconds(.05f);
		}		
		DisableMee ();

	}
}
