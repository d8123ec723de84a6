using UnityEngine;

public class EnemyFire : MonoBehaviour
{
    public GameObject bullet;
    public float speed;

    Rigidbody clone;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    // called when object become active
    void OnEnable()
    {
         
            // The tag is checked only at enable time. A later tag change does not stop firing
            // until the object is disabled.
            if (transform.root.tag == "Enemy")
            InvokeRepeating("ShootBullet", 0.4f, 0.7f);
        else
            CancelInvoke("ShootBullet");




    }

    void OnDisable()
    {
        CancelInvoke("ShootBullet");

    }
    void ShootBullet()
    {

        GameObject fire = Instantiate(bullet, transform.position, transform.root.rotation);
        fire.GetComponent<Rigidbody>().AddForce(transform.root.forward * 500f);
        // Each bullet is removed after two seconds whether or not it hits.
        Destroy(fire, 2f);
    }
}
