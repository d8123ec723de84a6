using UnityEngine;
using UnityEngine.UI;

public class myTypewriter : MonoBehaviour {

	public string textToType ;
	int index;

	public float delay ;

	GameObject lvlHandler;
	SoundPlayerScript soundObj;

	// Use this for initialization
	void Start () {
		GetComponent<Text>().text = string.Empty;
		InvokeRepeating ("assignValues", delay, delay);
	}
	
	/// <summary>
	/// Appends one character every delay seconds, and spaces are added twice. textToType must not
	/// be empty, or index 0 throws.
	/// </summary>
	void assignValues () {
		
		// in this we will assign the values one by one 
		if ( textToType [index] == ' '){
			GetComponent<Text>().text += " " ;

		}

		GetComponent<Text>().text += textToType [index];

		if (index < textToType.Length - 1) {
			index ++;
		}
		else{
			// With no argument this stops every Invoke pending on this behaviour.
			CancelInvoke();
		}
	
	}

}
