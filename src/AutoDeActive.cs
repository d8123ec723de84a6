using UnityEngine;

public class AutoDeActive : MonoBehaviour {
	
	// Use this for initialization
	public float Timerr = 2;
	void Start () {
	}

	/// <summary>
	/// Armed on every enable, so the object hides itself Timerr seconds after each time it is
	/// shown.
	/// </summary>
	void OnEnable (){
		Invoke ("Deactivate", Timerr);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Deactivate(){
		this.gameObject.SetActive (false);
	}
}
