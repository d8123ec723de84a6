using UnityEngine;

public class lookAtPlayer : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The player is searched by tag every frame. With no player, the object keeps its last
        // facing.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if(player!=null)
            this.transform.LookAt(player.transform.position);
    }
}
