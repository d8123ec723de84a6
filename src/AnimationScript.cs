using UnityEngine;

public class AnimationScript : MonoBehaviour {

	public Vector3 temp ;
	bool isChange;
	// Use this for initialization
	void Start () {
		isChange = false;
		InvokeRepeating ("ChangeBool", 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( isChange == true ){
			transform.position += temp * Time.deltaTime;
		}
		else{
			transform.position -= temp * Time.deltaTime;
		}
		
	}

	/// <summary>
	/// The direction flips every second, so the object moves by temp per second one way, then back.
	/// </summary>
	void ChangeBool(){
		isChange = !isChange ;
	}
}
