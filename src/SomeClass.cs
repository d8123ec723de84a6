using UnityEngine;
using System.Collections.Generic;   // inculude this sooo that we can use list 

/// <summary>
/// Logs the name and price of each Apple in a list when the scene starts.
/// </summary>
public class SomeClass : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// creating a new list of apples 

		List<Apple> allApples = new List<Apple> ();

		// list for apples 

		foreach ( Apple a in allApples){
			print(a.Name + " " + a.price);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
