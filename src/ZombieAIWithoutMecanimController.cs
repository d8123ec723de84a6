/*
 * Chases the main camera and drains the player's health like the Animator version, but plays
 * legacy Animation clips by name and uses three distance bands: attack within
 * miniMumattackDistance, run up to 8 units, walk beyond. The agent's destination is reset to the
 * main camera each second, and Update does nothing until GameStarter runs one second after Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieAIWithoutMecanimController : MonoBehaviour {

    private NavMeshAgent agent;
    private bool isGameStart;
    public string walkAnimationName;
    public string runAnimationName;
    public string attackAnimationName;
    /// <summary>
    /// Must stay below 8, or the run band between it and 8 never applies.
    /// </summary>
    public float miniMumattackDistance;
    public float startingAnimationSpeed = 1f;
    public float agentSpeed = 1f;
    public float agentRunSpeed = 3f;
    private GameObject lvlHandler;
    private GameObject myPlayer;
    private GameObject redBloodImage;
    private PlayerHealth playerHealthObj;
    private float healthDecreaseRatioTime;
    // Use this for initialization
    void Start()
    {
        healthDecreaseRatioTime = 1f;
        agent = GetComponent<NavMeshAgent>();
        isGameStart = false;
        Invoke("GameStarter", 1f);
        agent.transform.LookAt(Camera.main.transform.position);
        agent.destination = Camera.main.transform.position;
        InvokeRepeating("FollowMainCamera", 1f, 1f);
        Animation _anim = GetComponent<Animation>();
        // Only the walk clip's playback speed is set here; the run and attack clips keep their
        // own.
        _anim[walkAnimationName].speed = startingAnimationSpeed;
        lvlHandler = GameObject.Find("LevelHandler");
        myPlayer = lvlHandler.GetComponent<LevelHandler>().player;
        redBloodImage = lvlHandler.GetComponent<LevelHandler>().bloodImage;
        playerHealthObj = myPlayer.GetComponent<PlayerHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isGameStart)
        {
            if (agent.remainingDistance <= miniMumattackDistance && tag == "Enemy")
            {
              
                GetComponent<Animation>().CrossFade(attackAnimationName);
                // Stopping the agent and zeroing its speed holds the zombie in place; the run and
                // walk branches call Resume to let it move again.
                agent.Stop(true);
                agent.speed = 0;
                healthDecreaseRatioTime -= Time.deltaTime;
                if (healthDecreaseRatioTime <= 0)
                {

                    playerHealthObj.DecreasePlayerHealth(0.1f);
                    healthDecreaseRatioTime = 1f;
                    redBloodImage.SetActive(true);
                }
             

                // Integer Range excludes the upper bound, giving 2, 3 or 4, so anim_Plaer plays in
                // about one attacking frame in three and anim_player2 otherwise, re-picked every
                // frame.
                int randomAnim = UnityEngine.Random.Range(2, 5);
                             if (randomAnim == 3)
                                 {
                                 // The object named Player is looked up by name on every attacking
                                 // frame, separately from the player cached in Start.
                                 UnityEngine.GameObject.Find("Player").GetComponent<Animation>().Play("anim_Plaer");
                                 }
                             else
                                 {
                                 UnityEngine.GameObject.Find("Player").GetComponent<Animation>().Play("anim_player2");
                             }
             

               
             
            }
            else if (agent.remainingDistance > miniMumattackDistance && agent.remainingDistance <= 8 && tag == "Enemy")
            {

                agent.Resume();
                agent.speed = agentRunSpeed;
                GetComponent<Animation>().CrossFade(runAnimationName);
            }
            else if (agent.remainingDistance > 8 && tag == "Enemy")
            {
                agent.Resume();
                agent.speed = agentSpeed;
                GetComponent<Animation>().CrossFade(walkAnimationName);

            }

        }
    }
    void GameStarter()
    {
        isGameStart = true;
    }
    void FollowMainCamera()
    {
        agent.destination = Camera.main.transform.position;
    }
}
