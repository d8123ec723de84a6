using UnityEngine;

public class Enemy : MonoBehaviour
{

    public Transform Myself;
    public float Speed = 3.0f;
    public AudioClip[] footstepSound;

    public Vector3 targetPosition;
    public int timethink;

    /// <summary>
    /// Myself must hold an Animation with a "Run" clip, the only clip this script plays.
    /// </summary>
    private void Start()
    {
        Myself.GetComponent<Animation>().CrossFade("Run", 0.3f);
    }



    void Update()
    {

        Myself.GetComponent<Animation>().CrossFade("Run", 0.3f);

        // lets find new target pos if no timethink is left!
        if (timethink <= 0)
        {
            // Random.Range with ints excludes the maximum, so x and z fall in -200..199 and the
            // wait is 100..499.
            targetPosition = new Vector3(Random.Range(-200, 200), 0, Random.Range(-200, 200));
            timethink = Random.Range(100, 500);
        }
        else
        {
            // The wait counts frames, not seconds, so wander time depends on frame rate.
            timethink--;
        }

        // make sure the enemy does not fly away or sink in the ground!
        targetPosition.y = transform.position.y;

        // rotate the zombie over time to aim at the target
        Quaternion rotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 5.0f);

        // move the zombie forward
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
    }
}
