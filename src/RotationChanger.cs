/*
 * Turns this object 5 degrees about its Y axis on each Managerr click event: positive for
 * OnClicked, negative for OnClickedLeft.
 */
using UnityEngine;

public class RotationChanger : MonoBehaviour
{

    void OnEnable()
    {
        Managerr.OnClicked += Rot;//subscribing to the Click event

        Managerr.OnClickedLeft += RotLeft;
    }
    void OnDisable()
    {
        // Unsubscribing here stops a disabled object from still being rotated through the static
        // events.
        Managerr.OnClicked -= Rot;
        Managerr.OnClickedLeft -= RotLeft;
    }
    // Update is called once per frame
    void Update()
    {
    }

    void Rot()
    {

        Vector3 left = new Vector3(0, 5, 0);
        transform.Rotate(left);
    }
    void RotLeft()
    {


        Vector3 right = new Vector3(0, -5, 0);
        transform.Rotate(right);

    }
}
