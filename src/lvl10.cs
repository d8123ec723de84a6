/*
 * On enable, moves the player to newLocation and spawns three random enemies at random positions.
 * From two seconds on it tops up once a second, while fewer than four Enemy-tagged objects exist.
 * Top-ups stop after ten, giving at most thirteen enemies from this script per enable.
 */
using UnityEngine;

public class lvl10 : MonoBehaviour
{

    public GameObject myPlayer;
    public GameObject newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    /// <summary>
    /// Counts top-up spawns only; the three initial enemies are not included.
    /// </summary>
    private int totalEnemiesGenerated;
    void Start()
    {

    }
    void OnEnable()
    {
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        InvokeRepeating("EnemyGenrator", 2f, 1f);
    }
    // Update is called once per frame
    void Update()
    {

    }
    void EnemyGenrator()
    {
        GameObject[] AllZomb = GameObject.FindGameObjectsWithTag("Enemy");
        if (AllZomb.Length < 4 && totalEnemiesGenerated < 10)
        {
            totalEnemiesGenerated++;
            int farestPoint = GetFarestDistance();
            Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Returns the index of the position farthest from the main camera. Starting the maximum at 1
    /// skips positions within 1 unit, and &gt;= lets later ties win, e.g. distances 5, 12, 12 give
    /// index 2; if all are under 1 it returns 0.
    /// </summary>
    int GetFarestDistance()
    {
        float maxDistanceTemp = 1;
        int lastIndex = 0;
        for (int i = 0; i < allPositions.Length; i++)
        {
            float distance = Vector3.Distance(allPositions[i].transform.position, Camera.main.transform.position);
            if (distance >= maxDistanceTemp)
            {
                maxDistanceTemp = distance;
                lastIndex = i;
            }
        }
        return lastIndex;
    }
}
