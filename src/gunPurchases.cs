/*
 * Marks the first two guns available in PlayerPrefs, then flags every gun whose stored flag is 1
 * and activates the last such gun in array order.
 */
using UnityEngine;

public class gunPurchases : MonoBehaviour {

	public Gun[] snipers;
	Gun highestAvailableGun;

	// Use this for initialization
	void Start () {

		PlayerPrefs.SetInt (snipers [0].name + "Available", 1);
		PlayerPrefs.SetInt (snipers [1].name + "Available", 1);


		foreach (Gun i in snipers) {
			if(PlayerPrefs.GetInt (i.name +"Available", 0) == 1){
				print (i.name);
				i.availabel = true;
				highestAvailableGun = i;
			}
		}

		highestAvailableGun.gameObject.SetActive (true);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void AssignGuns(){

	}
}
