/*
 * Plays a random impact clip and spawns a short-lived hit particle when a shell collides, with the
 * audio pitch following the game's time scale.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour {
	private AudioSource audiosource;
	public GameObject ParticleHit;
    public AudioClip[] Sounds; 


	void Start () 
	{
		// Without clips audiosource stays null, which switches off sound in Update and in
		// OnCollisionEnter.
		if(GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
        {
			audiosource = GetComponent<AudioSource>();
		}

    }

	void Update () 
	{
		if(audiosource != null && Sounds != null && Sounds.Length > 0)
        {
			// Pitch follows slow motion but never goes below 0.5; a time scale of 0.2 gives 0.5.
			audiosource.pitch = Time.timeScale;
			if(audiosource.pitch < 0.5f)
            {
				audiosource.pitch = 0.5f;
			}
		}	
	}

	void OnCollisionEnter(Collision collision){
		if(audiosource != null && Sounds != null && Sounds.Length > 0)
        {
			audiosource.PlayOneShot(Sounds[Random.Range(0,Sounds.Length)]);
		}

		if(ParticleHit)
        {
			GameObject particle = Instantiate(ParticleHit,transform.position,transform.rotation);
            Destroy(particle,3.0f);
		}
	}

}
