/*
 * Handles a bullet hit on a legacy-animation zombie. If it has status_withOutMecanim, a collider
 * tagged Head gets headshot damage and any other gets normal damage, with force along the bullet's
 * forward scaled by HitForce. Audio and base handling run for every hit.
 */
using UnityEngine;

public class hitBodyWithoutMecanim : AS_BulletHiter
{


    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        if (gameObject.GetComponent<status_withOutMecanim>())
        {
            if (hit.collider.tag == "Head")
            {
                // Integer Random.Range(0, 2) passes 0 or 1.
                gameObject.GetComponent<status_withOutMecanim>().ApplyDamageWithHeadShot(bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
            }
            else
            {
                gameObject.GetComponent<status_withOutMecanim>().ApplyDamage(bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
            }
        }
        AddAudio(hit.point);

        base.OnHit(hit, bullet);
    }
}
