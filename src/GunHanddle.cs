using UnityEngine;

/// <summary>
/// Fires and switches the guns of gunPurchases on LevelHandler. The shown gun is the available one
/// whose object is active.
/// </summary>
public class GunHanddle : MonoBehaviour {

	gunPurchases gunPurchasesObj;
	SoundPlayerScript soundObj;
	float nextFireTime;

	void Start () {
		GameObject levelHandlerObj = GameObject.Find ("LevelHandler");
		gunPurchasesObj = levelHandlerObj.GetComponent<gunPurchases> ();
		soundObj = levelHandlerObj.GetComponent<SoundPlayerScript> ();
	}

	int ShownGunIndex () {
		for (int i = 0; i < gunPurchasesObj.snipers.Length; i++) {
			if (gunPurchasesObj.snipers [i].availabel && gunPurchasesObj.snipers [i].gameObject.activeSelf) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Called every frame while the crosshair is on a target, so the gun's fire rate sets the pace.
	/// The bullet leaves the main camera along its forward, where the crosshair aims, and what it
	/// hits sounds. With the gun view hidden the player holds no gun and nothing fires.
	/// </summary>
	public void Shoot () {
		int index = ShownGunIndex ();
		if (index < 0 || !gunPurchasesObj.snipers [index].gameObject.activeInHierarchy || Time.time < nextFireTime) {
			return;
		}
		Gun gun = gunPurchasesObj.snipers [index];
		nextFireTime = Time.time + gun.fireRate;
		Transform cam = Camera.main.transform;
		Instantiate (gun.bullet, cam.position, cam.rotation);
		RaycastHit hit;
		if (Physics.Raycast (cam.position, cam.forward, out hit)) {
			soundObj.getHitSound (hit.transform.root.name);
		}
	}

	public void SwitchGun () {
		Gun[] guns = gunPurchasesObj.snipers;
		int index = ShownGunIndex ();
		for (int step = 1; step <= guns.Length; step++) {
			Gun next = guns [(index + step) % guns.Length];
			if (next.availabel) {
				if (index >= 0) {
					guns [index].gameObject.SetActive (false);
				}
				next.gameObject.SetActive (true);
				return;
			}
		}
	}
}
