/*
 * Drives an Animator-based zombie that chases the main camera with a NavMeshAgent and drains the
 * player's health while close. Start caches the agent, animator, player health and blood image
 * from LevelHandler. The chase target refreshes once a second, and Update only acts after
 * GameStarter runs one second after Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieAI : MonoBehaviour
{

    private NavMeshAgent agent;
    private bool isGameStart;
    public float agentSpeed = 1f;
    private Animator anim;
    private GameObject lvlHandler;
    private GameObject myPlayer;
    private PlayerHealth playerHealthObj;
    private GameObject redBloodImage;
    /// <summary>
    /// Countdown in seconds until the next health drain while in attack range.
    /// </summary>
    private float healthDecreaseRatioTime;



    void Start()
    {
        healthDecreaseRatioTime = 1f;
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        isGameStart = false;
        Invoke("GameStarter", 1f);
        agent.transform.LookAt(Camera.main.transform.position);
        agent.destination = Camera.main.transform.position;
        InvokeRepeating("FollowMainCamera", 1f, 1f);
        lvlHandler = GameObject.Find("LevelHandler");
        myPlayer = lvlHandler.GetComponent<LevelHandler>().player;
        playerHealthObj = myPlayer.GetComponent<PlayerHealth>();
        redBloodImage = lvlHandler.GetComponent<LevelHandler>().bloodImage;
      

	}

    // Update is called once per frame
    void Update()
    {
        if (isGameStart)
        {
            // Only objects tagged Enemy act; with any other tag neither branch runs and speed and
            // animation stay as they were.
            if (agent.remainingDistance <= 2 && tag == "Enemy")
            {
                agent.speed = 0.2f;
                healthDecreaseRatioTime -= Time.deltaTime;
                // Each full second spent within 2 units removes 0.1 health, e.g. 3 seconds of
                // contact call DecreasePlayerHealth three times.
                if (healthDecreaseRatioTime <= 0)
                {
                    playerHealthObj.DecreasePlayerHealth(0.1f);
                    healthDecreaseRatioTime = 1f;
                    redBloodImage.SetActive(true);
                }
                anim.SetBool("isAttack", true);
            }
            else if (agent.remainingDistance > 2 && tag == "Enemy")
            {
                agent.speed = agentSpeed;
                anim.SetBool("isAttack", false);
            }
    
        }

    }
    void GameStarter()
    {
        isGameStart = true;
    }
    void FollowMainCamera()
    {
        agent.destination=Camera.main.transform.position;
    }
}
