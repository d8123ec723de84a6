/*
 * A MonoBehaviour with empty Start and Update, so it does nothing.
 */
using UnityEngine;

public class lvl18 : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
