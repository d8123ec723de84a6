using UnityEngine;

public class CameraShakee : MonoBehaviour
{
    public bool isInjured;
    float t;
    bool isParticalExecute;
    int rand;
    Vector3 startPosition;
    // Use this for initialization
    void Start()
    {

    }
    private void OnEnable()
    {

        isParticalExecute = false; 
        // These values are reset on every enable, so each hit gives a fresh one-second shake.
        rand = Random.Range(2, 6);
        isInjured = true;
        startPosition = transform.localPosition;
        t = 1f;
    }
    // Update is called once per frame
    void Update()
    {
        if (isInjured && t > 0)
        {
            t -= Time.deltaTime;
            float x = Random.Range(0f, 0f);
            float y = Random.Range(0.1f, -0.1f);
            float z = Random.Range(0.1f, -0.1f);

            // Each frame adds a random offset of up to 0.1 on y and z; the start position is
            // restored when the shake ends.
            transform.position += new Vector3(x, y, z);
        }

        // The script restores the camera and disables itself after one second.
        if (t <= 0)
        {
            transform.localPosition = startPosition;
            GetComponent<CameraShakee>().enabled = false;
        }

    }
}
