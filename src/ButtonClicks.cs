/*
 * Forwards a UI button press to the Player object's gun, and picks the action from the name of the
 * GameObject that holds this script.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonClicks : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Names other than these two do nothing; the player is looked up by name on every click.
        if (this.name == "btnFire")
        {
            GameObject player = GameObject.Find("Player");
            player.GetComponent<GunHanddle>().Shoot();
        }
        else if (this.name == "btnSwitchGun")
        {
            GameObject player = GameObject.Find("Player");
            player.GetComponent<GunHanddle>().SwitchGun();
        }
    }
}
