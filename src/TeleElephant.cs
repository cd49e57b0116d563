/*
 * On B or joystick button 9, when StaticClass.isTele allows, plays a throw animation and starts a
 * timed sequence. The sequence drops a flare, spawns a helicopter, moves this object to the world
 * origin, and then spawns heli_home. Later it resets the scale and refills stamina. A separate
 * coroutine re-enables isTele after timeTeleAgain seconds.
 */
using UnityEngine;
using System.Collections;

public class TeleElephant : MonoBehaviour
{
    public GameObject heli;
    public GameObject heli_home;
    Animator anim;
    public float coolDown;
    public float MaxCoolDown = 3f;
    public float timeTeleAgain = 30;
    public GameObject flare;
    // Use this for initialization
    void Start()
    {
        anim = this.gameObject.GetComponentInChildren<Animator>();
        coolDown = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyDown(KeyCode.Joystick1Button9))
        {
            if (StaticClass.isTele)
            {

                anim.SetTrigger("ThrowGrenade");

                StartCoroutine("Tele");
                StartCoroutine("TeleAgain");
                // Cleared so further presses are ignored until TeleAgain sets it again.
                StaticClass.isTele = false;
            }

        }
       
    }

    public IEnumerator Tele()
    {
        if (flare)
        {

            Vector3 grenadePos;
            grenadePos.x = transform.position.x;
            grenadePos.y = 2;
            grenadePos.z = transform.position.z;
            // The flare gets this object's scale, so a mirrored object gives a mirrored flare.
            flare.transform.localScale = transform.localScale;
            // flare now refers to the spawned copy, so later calls instantiate from that copy.
            flare = Instantiate(flare, grenadePos, Quaternion.identity) as GameObject;
        }
        Invoke("SpawnHeli", 1.5f);
        // Timeline from the press: the flare at 0 s, the helicopter at 1.5 s, the move to the
        // origin at 13 s, heli_home at 15 s, and the scale and stamina reset at 22 s.
        yield return new WaitForSeconds(13);

        StartCoroutine("ChangePosition");
        StartCoroutine("ScaleNormal");

    }
    IEnumerator TeleAgain()
    {
        yield return new WaitForSeconds(timeTeleAgain);
        StaticClass.isTele = true;
    }
    void SpawnHeli()
    {
        GameObject h = Spawner.Spawn(heli, transform.position, Quaternion.identity);
    }
    IEnumerator ScaleNormal()
    {
        yield return new WaitForSeconds(9);
        Stamina.instance.slider.value = 100;
        transform.localScale = new Vector3(1, 1, 1);
    }
    IEnumerator ChangePosition()
    {
        transform.position = Vector3.zero;
        yield return new WaitForSeconds(2);
        GameObject helix = Spawner.Spawn(heli_home, Vector3.zero, Quaternion.identity);
    }
}
