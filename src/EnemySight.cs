/*
 * Each frame, casts a ray from this object toward the assigned player and prints the name of the
 * first collider it hits. It draws a debug line to the hit point and prints "its in front" when
 * that collider is the player and sits in front.
 */
using UnityEngine;

public class EnemySight : MonoBehaviour {
    public GameObject player;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	 
		
        RaycastHit hit;
        Vector3 rayDirection = player.transform.position- transform.position;
        if (Physics.Raycast(transform.position, rayDirection, out hit))
        {
            if (hit.transform.tag == "Player")
            {
            }
        }
        // Vector3.Angle is unsigned, so under 30 degrees means a 60-degree cone around forward.
        float angleY = Vector3.Angle(transform.forward, player.transform.position - transform.position); 
        if (Physics.Raycast(transform.position, rayDirection, out hit))
        {
            print(hit.collider.name);
            Debug.DrawLine(transform.position, hit.point);
            if (hit.transform.tag=="Player" && angleY<30f)
            {
                print("its in front");
            }
        }
    }
}
