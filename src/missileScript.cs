/*
 * Damages the player when this projectile's trigger touches a collider whose root is tagged
 * Player, taking fireImpactOnPlayer from that root's PlayerHealth.
 */
using UnityEngine;
using UnityEngine.UI;

public class missileScript : MonoBehaviour
{

    private GameObject missileDestination;
    private GameObject allAttackPosition;
    public float fireImpactOnPlayer = 0.05f;
    public GameObject my_Destination;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
    }

    void OnCollisionEnter(Collision other)
    {
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            RaycastHit hit;
            // Damage also needs a ray cast forward from the projectile to hit some collider,
            // whatever it is.
            if (Physics.Raycast(transform.position, transform.forward, out hit))
            {
                PlayerHealth ph = col.transform.root.GetComponent<PlayerHealth>();
                if (ph != null)
                {
                    ph.DecreasePlayerHealth(fireImpactOnPlayer);
                }
            }
        }
    }
}
