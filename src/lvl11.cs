/*
 * Spawns one random enemy at allPositions[0] on enable. From two seconds on, it adds one each
 * second at a random position while fewer than two Enemy-tagged objects exist, up to five extra,
 * so at most six per enable.
 */
using UnityEngine;

public class lvl11 : MonoBehaviour
{

    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    private int totalEnemiesGenerated;
    void Start()
    {

    }
    void OnEnable()
    {
        totalEnemiesGenerated = 0;
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        InvokeRepeating("EnemyGenrator", 2f, 1f);
    }
    // Update is called once per frame
    void Update()
    {
     
    }
    void EnemyGenrator()
    {
        GameObject[] AllZomb = GameObject.FindGameObjectsWithTag("Enemy");
        if (AllZomb.Length < 2 && totalEnemiesGenerated < 5)
        {
            totalEnemiesGenerated++;
            Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        }
    }
}
