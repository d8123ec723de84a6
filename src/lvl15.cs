/*
 * Moves the player to newLocation, then spawns enemies along two paths. A check every 0.1 seconds
 * refills whenever fewer than two Enemy-tagged objects exist, sometimes adding a slander. Update
 * separately spawns extra enemies on a shrinking timer, and after 30 of those the refill is
 * cancelled.
 */
using UnityEngine;

public class lvl15 : MonoBehaviour
{

    public GameObject myPlayer;
    public GameObject newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    private int totalEnemiesGenerated;
    public GameObject slanderPos;
    private bool isSlanderGenerated;
    public GameObject slander;
    public float gameTimer = 10f;
    public float increasingRateValue = 0.01f;

    void Start()
    {

    }
    void OnEnable()
    {
        newLocation.SetActive(true);
        isSlanderGenerated = false;
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;

        InvokeRepeating("EnemyGenrator", 0.1f, 0.1f);
    }
    void EnemyGenrator()
    {
        GameObject[] AllZomb = GameObject.FindGameObjectsWithTag("Enemy");
        if (AllZomb.Length < 2)
        {
            // Integer range 2 to 6, so a slander joins about one refill in five.
            int s = Random.Range(2, 7);
            if (s == 5)
            {
                Instantiate(slander, slanderPos.transform.position, Quaternion.identity);
            }
            Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);


        }
    }
    void Update()
    {
        gameTimer -= Time.deltaTime;
        if (gameTimer <= 0 && totalEnemiesGenerated <30)
        {
            totalEnemiesGenerated++;
            // Adds 1 on each spawn, so with the defaults the next wait is 12 - 1.01 = 10.99 s,
            // then 9.99, reaching the 2-second floor from the tenth spawn on.
            increasingRateValue++;
            gameTimer = 12f - increasingRateValue;
            if (gameTimer <= 2f)
            {
                gameTimer = 2f;
            }
            Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        }
        else if (totalEnemiesGenerated >= 30)
            CancelInvoke("EnemyGenrator");
    }
   
}
