/*
 * Shows indicator14, moves the player and spawns two random enemies at positions 0 and 1. Five
 * seconds later EEE adds a slander at slanderPos and enemies at positions 2 and 3. From that same
 * moment, a check every two seconds adds one enemy while fewer than two Enemy-tagged objects
 * exist, up to six extra.
 */
using UnityEngine;

public class lvl14 : MonoBehaviour
{

    public GameObject myPlayer;
    public GameObject newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    /// <summary>
    /// Counts repeating top-ups only, not the four fixed spawns, and is reset on each enable.
    /// </summary>
    private int totalEnemiesGenerated;
    public GameObject indicator14;
    public GameObject slanderPos;
    private bool isSlanderGenerated;
    public GameObject slander;
    void Start()
    {

    }
    void OnEnable()
    {
        indicator14.SetActive(true);
        isSlanderGenerated = false;
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
        Invoke("EEE",5f);
        InvokeRepeating("EnemyGenrator", 5f, 2f);
    }
    // Update is called once per frame
    void Update()
    {
       
    }
    void EnemyGenrator()
    {
        GameObject[] AllZomb = GameObject.FindGameObjectsWithTag("Enemy");
        // With the cap at six, the starting pair and EEE's two, one enable spawns at most ten
        // enemies from this script, plus the slander.
        if (AllZomb.Length < 2 && totalEnemiesGenerated < 6)
        {
            totalEnemiesGenerated++;
          
                // Positions are drawn starting at index 3, so allPositions needs more than 3
                // entries for this range to be valid.
                Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(3, allPositions.Length)].transform.position, Quaternion.identity);
            

        }
    }
    void EEE()
    {
        Instantiate(slander, slanderPos.transform.position, Quaternion.identity);
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
            Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[3].transform.position, Quaternion.identity);
    }
}
