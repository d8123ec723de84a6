/*
 * Wakes an idle zombie when the main camera comes within 25 units or after five seconds, whichever
 * comes first, by playing its alert animation, enabling its AI controller and disabling this
 * script.
 */
using UnityEngine;

public class PlayerCheckerr : MonoBehaviour
{
    public string alerAnimationName;
    // Use this for initialization
    void Start()
    {

            Invoke("DisableThisScript",5f);
	    }

	// Update is called once per frame
	void Update ()
    {
        
        
            float dist = Vector3.Distance(transform.position, Camera.main.transform.position);
            if (dist <= 25)
            {
                // Cancelling the timer keeps the wake-up from running a second time.
                CancelInvoke("DisableThisScript");
                gameObject.GetComponent<Animation>().CrossFade(alerAnimationName);
                gameObject.GetComponent<ZombieAIWithoutMecanimController>().enabled = true;

                // Once disabled, Update stops, so the distance check only runs until the first
                // wake.
                gameObject.GetComponent<PlayerCheckerr>().enabled = false;
            }
        
    }
    void DisableThisScript()
    {
        gameObject.GetComponent<Animation>().CrossFade(alerAnimationName);
        gameObject.GetComponent<ZombieAIWithoutMecanimController>().enabled = true;

        gameObject.GetComponent<PlayerCheckerr>().enabled = false;

    }
}
