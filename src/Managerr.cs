/*
 * Turns mouse presses into static events that any script can subscribe to: button 0 raises
 * OnClicked and button 1 raises OnClickedLeft, once on the frame the button goes down.
 */
using UnityEngine;

public class Managerr : MonoBehaviour
{


    public delegate void ClickAction();
    public static event ClickAction OnClicked;
    public static event ClickAction OnClickedLeft;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // An event with no subscribers is null, so raising it without this check would throw.
            if (OnClicked != null)
            {

                OnClicked();
            }

        }
        if (Input.GetMouseButtonDown(1))
        {
            if (OnClickedLeft != null)
            {

                OnClickedLeft();
            }

        }



    }
    public void Button()
    {

    }
}
