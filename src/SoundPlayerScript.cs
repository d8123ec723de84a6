/*
 * Plays one-shot game sounds through the AudioSource on the listnerr object, one method per event;
 * enemy death picks a random clip from its array, and bullet hits choose a clip by the hit
 * object's name.
 */
using UnityEngine;

public class SoundPlayerScript : MonoBehaviour {

	public AudioClip buttonSound;
	public AudioClip[] enemyDeathSounds ;
	public AudioClip explosionSound; // Full Slander Sound
	public AudioClip mediKitSound;
	public AudioClip bloodSplater;
	public AudioClip playerHitsound;
	public AudioClip DeathSoundPlayer;

	public AudioClip enemyFire;
	public AudioClip[] bulletHitMetal;

	public GameObject listnerr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayButtonClickSound(){
		listnerr.GetComponent<AudioSource> ().PlayOneShot (buttonSound);
	}

	public void PlayBloodSplaterrSound(){
		listnerr.GetComponent<AudioSource> ().PlayOneShot (bloodSplater);
	}

	public void PlayerHitSound(){
		listnerr.GetComponent<AudioSource> ().PlayOneShot (playerHitsound);
	}

	public void PlayMyDeathSound(){
		listnerr.GetComponent<AudioSource> ().PlayOneShot (DeathSoundPlayer);
	}

	public void PlayEnemyFireSound(){
		listnerr.GetComponent<AudioSource> ().PlayOneShot (enemyFire);
	}

	// ENMEY DEATH EXPLOSION 

	public void PlayEnemyDeathSound(){
		// Random.Range with ints excludes the upper bound, so any index from 0 to Length - 1 can
		// be picked; the array needs at least one clip.
		listnerr.GetComponent<AudioSource> ().PlayOneShot (enemyDeathSounds [Random.Range (0, enemyDeathSounds.Length)]);
	}

	public void PlaySlanderExplosionSound(){
		listnerr.GetComponent<AudioSource> ().PlayOneShot (explosionSound);
	}

	public void getHitSound( string name ){
		
		// The four listed clone names get clip 0 and every other name gets clip 1, so
		// bulletHitMetal needs at least two entries.
		if (name == "CyberSoldier2(Clone)" || name == "CyberSoldier(Clone)" || name == "Robot(Clone)" || name == "Robot2(Clone)") {
			listnerr.GetComponent<AudioSource> ().PlayOneShot (bulletHitMetal [0]);
		} else {
			listnerr.GetComponent<AudioSource> ().PlayOneShot (bulletHitMetal [1]);
		}
	}

	public void PlayMediKitHit(){
		listnerr.GetComponent<AudioSource> ().PlayOneShot (mediKitSound);
	}


}
