/*
 * Every two seconds, starting two seconds after Start, spawns the zombie prefab at a random
 * NavMesh point near this object while no more than two Enemy-tagged objects exist.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieGenerator : MonoBehaviour
{
    public float walkRadius;
    public GameObject zombie;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("GenerateZombie", 2f, 2f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    Vector3 GetRandomPoint()
    {

        Vector3 randomDirection = UnityEngine.Random.insideUnitSphere * walkRadius;

        randomDirection += transform.position;

        NavMeshHit hit;

        // Snaps the random point, searching up to walkRadius, to the closest NavMesh position in
        // area mask 1 so the spawned agent starts on the mesh.
        NavMesh.SamplePosition(randomDirection, out hit, walkRadius, 1);

        Vector3 finalPosition = hit.position;

        return finalPosition;

    }
    void GenerateZombie()
    {
        GameObject[] AllZomb = GameObject.FindGameObjectsWithTag("Enemy");
        if (AllZomb.Length <= 2)
        {

            Vector3 randomPoint = GetRandomPoint();
            Instantiate(zombie, randomPoint, Quaternion.identity);
        }
    }
}
