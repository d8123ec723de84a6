/*
 * While the screen centre points at an enemy or medikit within 20 units, fires the player's gun
 * every frame and turns the crosshair red; otherwise the crosshair is white.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColliderDetection : MonoBehaviour
{

    public Image whiteCrossHair;
    GameObject lvlHandler;
    GameObject playerr;
    // Use this for initialization
    void Start()
    {
        lvlHandler = GameObject.Find("LevelHandler");
        // The player comes from the LevelHandler object, so that object must exist when this
        // starts.
        playerr = lvlHandler.GetComponent<LevelHandler>().player;
    }
    void OnEnable()
    {
        whiteCrossHair.gameObject.SetActive(true);

    }
    // Update is called once per frame
    void Update()
    {
        // Viewport point (0.5, 0.5) is the screen centre, where the crosshair sits.
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 20))
        {
            // Testing the root's tag lets a hit on any child collider count.
            if (hit.transform.root.tag == "Enemy"|| hit.transform.root.tag=="MediKit")
            {
                whiteCrossHair.color = Color.red;
                whiteCrossHair.GetComponent<Animation>().Play("anim_cross");
                playerr.GetComponent<GunHanddle>().Shoot();
            }
            else
            {
                whiteCrossHair.color = Color.white;
                whiteCrossHair.GetComponent<Animation>().Play("anim_cross2");

            }
        }
        else
        {
            whiteCrossHair.color = Color.white;

        }
    }
}
