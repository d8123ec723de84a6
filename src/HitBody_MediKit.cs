using UnityEngine;

/// <summary>
/// The med kit's hit receiver: a shot kit sounds, refills the player through PlayerHealth and is gone.
/// </summary>
public class HitBody_MediKit : AS_BulletHiter {
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {
		
		GameObject levelHandlerObj = GameObject.Find ("LevelHandler");
		levelHandlerObj.GetComponent<SoundPlayerScript> ().PlayMediKitHit ();
		levelHandlerObj.GetComponent<LevelHandler> ().player.GetComponent<PlayerHealth> ().isMediKitGet = true;
		Destroy (gameObject);
	}
}
