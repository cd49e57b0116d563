/*
 * Makes this object follow the first other Player-tagged object found one second after Start.
 * Beyond 30 units it jumps to one unit left of that object, between 15 and 30 it walks at twice
 * movementSpeed, and within 15 it stops.
 */
using UnityEngine;

public class P2FollowP1 : MonoBehaviour {

    Animator anim;
    GameObject[] listPlayer;
    Transform player1;
    public float movementSpeed = 5.0f;
    /// <summary>
    /// Makes a stop send Speed 0 only once; walking clears it, and the jump branch changes neither.
    /// </summary>
    bool isChange;
    float distance;

    void Start()
    {
        Invoke("FindP1", 1f);
        
    }

    void FindP1()
    {
        anim = gameObject.GetComponentInChildren<Animator>();
        //list player
        listPlayer = GameObject.FindGameObjectsWithTag("Player");

        for (int i = 0; i < listPlayer.Length; i++)
        {
            if (listPlayer[i] != this.gameObject)
            {
                player1 = listPlayer[i].transform;
                break;
            }

        }
    }

    void Update()
    {
        // player1 stays null, and nothing happens, until FindP1 finds another player.
        if (player1)
        {
            distance = Vector3.Distance(transform.position, player1.position);
            if (distance > 15)
            {
                if (distance < 30)
                {
                    isChange = false;
                    anim.SetFloat("Speed", 1f);
                    // With movementSpeed 5 this covers 10 units per second.
                    transform.position = Vector3.MoveTowards(transform.position, player1.position, movementSpeed * 2.0f * Time.deltaTime);
                }
                else
                {
                    //di chuyen nhanh
                    transform.position = new Vector3(player1.position.x - 1, player1.position.y, player1.position.z);
                }
            }
            else
            {
                if (!isChange)
                {
                    isChange = true;
                    anim.SetFloat("Speed", 0);
                }
            }
        }
        
    }
}
