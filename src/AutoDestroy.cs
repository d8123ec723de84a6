using UnityEngine;

public class AutoDestroy : MonoBehaviour {

	// Use this for initialization
	public float Timerr = 2;
	void Start () {
	}

	/// <summary>
	/// Scheduled on each enable, and the object is destroyed Timerr seconds later.
	/// </summary>
	void OnEnable (){
		Destroy (this.gameObject , Timerr);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
