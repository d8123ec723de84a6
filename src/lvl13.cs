/*
 * After moving the player, spawns two random enemies at allPositions[0]. From two seconds on, it
 * adds one each second at a random position while fewer than two Enemy-tagged objects exist, up to
 * five extra. The slander appears once, alongside the fourth extra spawn.
 */
using UnityEngine;

public class lvl13 : MonoBehaviour {

    public GameObject myPlayer;
    public GameObject newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    /// <summary>
    /// Counts top-ups only; reset in OnEnable so each enable allows five again.
    /// </summary>
    private int totalEnemiesGenerated;
    public GameObject slander;
    public GameObject slanderPosition;
    private bool isSlanderGenerated;

    void Start ()
    {
	
	}
    void OnEnable()
    {
        isSlanderGenerated = false;
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        InvokeRepeating("EnemyGenrator", 2f, 1f);
    }
	// Update is called once per frame
	void Update () {
	
	}
    void EnemyGenrator()
    {
        GameObject[] AllZomb = GameObject.FindGameObjectsWithTag("Enemy");
        if (AllZomb.Length < 2 && totalEnemiesGenerated< 5)
        {
            totalEnemiesGenerated++;
            // The counter was just incremented, so > 3 first holds on the fourth top-up;
            // isSlanderGenerated keeps it to one slander per enable.
            if (totalEnemiesGenerated > 3 && !isSlanderGenerated)
            {
                isSlanderGenerated=true;
                Instantiate(slander, slanderPosition.transform.position, Quaternion.identity);
            }
      
            Instantiate(myEnemy[UnityEngine.Random.Range(0, myEnemy.Length)], allPositions[UnityEngine.Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        }
    }
}
