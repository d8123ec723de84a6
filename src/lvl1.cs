/*
 * On each enable, spawns four enemies: two of myEnemy[0] at allPositions 0 and 1 and two of
 * myEnemy[1] at 2 and 3, so at least four positions and two prefabs are needed.
 */
using UnityEngine;

public class lvl1 : MonoBehaviour {
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
	// Use this for initialization
	void Start () {
	
	}
    void OnEnable()
    {
        Instantiate(myEnemy[0], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[0], allPositions[1].transform.position, Quaternion.identity);
        Instantiate(myEnemy[1], allPositions[2].transform.position, Quaternion.identity);
        Instantiate(myEnemy[1], allPositions[3].transform.position, Quaternion.identity);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
