// Stand-in for the shooter kit's bullet (third-party code that can't be had here): a bullet that is
// made casts its ray forward over its range and hands the nearest hit to that object's
// AS_BulletHiter, then it is gone.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
    public int Damage = 20;
    public float HitForce = 100f;
    public float Range = 100f;

    void Start()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
        {
            AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
            if (hiter) hiter.OnHit(hit, this);
        }
        Destroy(gameObject);
    }
}
