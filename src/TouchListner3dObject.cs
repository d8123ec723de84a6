/*
 * On each left click or tap, casts a ray from the main camera and acts on the first object hit by
 * its name: picking the pistol, collecting the MP5, or turning on a generator.
 */
using UnityEngine;

public class TouchListner3dObject : MonoBehaviour {

	GameObject lvlHandler;
	GameObject gunPickerDialog;
	gunPurchases gunPurchasesObj;

	void Start () {

		lvlHandler = GameObject.Find ("LevelHandler");
		gunPickerDialog = lvlHandler.GetComponent<LevelHandler> ().gunPickerBtn;
		gunPurchasesObj = lvlHandler.GetComponent<gunPurchases> ();


	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
		
			RaycastHit hitInfo;
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if( Physics.Raycast(ray, out hitInfo)){

				if(hitInfo.collider.gameObject.name == "PickingPistol"){

					print(hitInfo.collider.gameObject.name);

					if(gunPickerDialog.activeInHierarchy == true ){
						// call the method inside of it 

						lvlHandler.GetComponent<LevelHandler>().GunPicker();

						// Turns this listener off after the gun picker runs, so later taps are
						// ignored.
						GetComponent<TouchListner3dObject>().enabled  = false;
					}
				}
				else if( hitInfo.collider.gameObject.name == "MP5"){
					// Saves the unlock and marks snipers entry 1 available, then hides the picked
					// object.
					PlayerPrefs.SetInt("MP5_AnimAvailable",1);
					gunPurchasesObj.snipers[1].availabel = true;
					hitInfo.collider.gameObject.SetActive(false);
				}
				else if(hitInfo.collider.gameObject.name == "Generator"){
						
						hitInfo.collider.gameObject.tag = "Gen";
						hitInfo.collider.gameObject.GetComponent<AudioSource>().volume = 1f;
			
				}
			
			}
		}
	
	}
}
