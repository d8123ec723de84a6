/*
 * A MonoBehaviour with empty Start and Update, so it does nothing.
 */
using UnityEngine;

public class lvl30 : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
