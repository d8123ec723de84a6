using UnityEngine;

public class AlertDialogScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// A zero time scale stops physics and anything scaled by deltaTime, but Update still runs.
	/// </summary>
	public void StopGameNow(){
		print ("Stop");
		Time.timeScale = 0.0f;
	}

	public void PlayGameNow(){
		Time.timeScale = 1.0f;
		print ("Play");
	}
}
