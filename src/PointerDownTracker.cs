/*
 * Tracks whether a UI element with this component is held down and passes that state to the
 * player's FPSController Jump on every frame, pressed or not. The player is looked up once in
 * Start through the LevelHandler object found by name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PointerDownTracker : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Static, so every instance of this component reads and writes one shared flag.
    /// </summary>
    public static bool pointerDown = false;
    private GameObject lvlHandler;
    private GameObject Playerr;
    private GunHanddle gunHandleObj;
    private GameObject myGun;

    // Use this for initialization
    void Start()
    {
        lvlHandler = GameObject.Find("LevelHandler");
        Playerr = lvlHandler.GetComponent<LevelHandler>().player;

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        pointerDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pointerDown = false;
    }

    void Update()
    {
        if (pointerDown)
        {
            print("DOWN");
            Playerr.GetComponent<FPSController>().Jump(pointerDown);


        }

        else
        {
            Playerr.GetComponent<FPSController>().Jump(pointerDown);

        }



    }
}
