/*
 * Makes an enemy's gun fire rigidbody bullets forward at bulletSpeed on a repeating timer that
 * runs while the object is enabled, with a fire sound for each shot. Once the root is no longer
 * tagged Enemy, as after Health untags it, the gun stops and deactivates itself.
 */
using UnityEngine;

public class lineHandler : MonoBehaviour
{
    LineRenderer line;
    public float bulletSpeed;
    public GameObject bullet;
    public float bulletRate = 0.8f;
    GameObject levelHandlerObj;
    GameObject playerObj;
    PlayerHealth playerHealthObj;
    SoundPlayerScript soundObj;

    missileScript missileScriptObj;

    // Use this for initialization
    void Start()
    {

        missileScriptObj = bullet.GetComponent<missileScript>();
        levelHandlerObj = GameObject.Find("LevelHandler");
        soundObj = levelHandlerObj.GetComponent<SoundPlayerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.root.tag != "Enemy")
        {
            CancelInvoke("ShootBullet");
            gameObject.SetActive(false);
        }
    }
    public void ShootBullet()
    {
         
        GameObject fire = Instantiate(bullet, transform.position, transform.rotation);
        fire.GetComponent<Rigidbody>().velocity = transform.forward * bulletSpeed;
        soundObj.PlayEnemyFireSound();
    }
    private void OnEnable()
    {
        // The repeat rate is drawn once per enable, between 0.3 and bulletRate seconds, and the
        // first shot comes after one second.
        InvokeRepeating("ShootBullet", 1f, Random.Range(0.3f, bulletRate));
    }
    private void OnDisable()
    {
        CancelInvoke("ShootBullet");
    }


}
