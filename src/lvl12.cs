/*
 * Runs a fixed, timed set of spawns after moving the player: two enemies on enable, two more plus
 * a slander six seconds later, and a final pair five seconds after that. allPositions needs at
 * least six entries, since index 5 is used.
 */
using UnityEngine;

public class lvl12 : MonoBehaviour
{

    public GameObject myPlayer;
    public GameObject newLocation;
    public GameObject[] allPositions;
    public GameObject myEnemy;
    public GameObject myEnemy2;
    public GameObject myEnemy3;
    public GameObject slander;
    void Start()
    {

    }
    void OnEnable()
    {
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;
        Instantiate(myEnemy, allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy2, allPositions[1].transform.position, Quaternion.identity);
        Invoke("EnemyGenrator", 6f);
    }
    // Update is called once per frame
    void Update()
    {
   
    }
    void EnemyGenrator()
    {
        Instantiate(myEnemy2, allPositions[3].transform.position, Quaternion.identity);
        Instantiate(myEnemy, allPositions[4].transform.position, Quaternion.identity);
        // The upper bound is exclusive, so the slander uses one of the first Length-3 positions;
        // with six positions that is 0, 1 or 2.
        Instantiate(slander, allPositions[UnityEngine.Random.Range(0, allPositions.Length - 3)].transform.position, Quaternion.identity);
        Invoke("EE",5f);
    
    }
    void EE()
    {
        Instantiate(myEnemy, allPositions[4].transform.position, Quaternion.identity);
        Instantiate(myEnemy3, allPositions[5].transform.position, Quaternion.identity);
    }
}
