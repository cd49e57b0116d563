/*
 * Runs the second boss door. A Player entering this trigger while it is armed plays the close and
 * laugh clips, spawns GO_Boss at the first child's position, records 2 in
 * StaticClass.numberDoorDestroy and disarms itself, and door turns on 0.5 seconds later. Calling
 * DestroyDoor activates the parent's second child, plays the destroy clip, sets the shared number
 * back to 0 and destroys the parent 0.6 seconds later.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class CloseDoor2 : MonoBehaviour
{
    public GameObject GO_Boss;
    public GameObject door;
    GameObject parent_door;
    GameObject particle_destroy;
    GameObject GO;
    Transform transfornBoss;
    bool isFirst;
    public AudioClip laughClip;
    public AudioClip closeDoorClip;
    AudioSource audioSource;
    public AudioClip destroyDoorClip;
    public static CloseDoor2 intance;

    void Awake()
    {
        intance = this;
        audioSource = GetComponent<AudioSource>();
        transfornBoss = gameObject.transform.GetChild(0).transform;
    }

    void OnEnable()
    {
        // Enabling again rearms the trigger and hides the parent's third child.
        isFirst = false;
        GO = gameObject.transform.parent.gameObject;
        GO.transform.GetChild(2).gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !isFirst)
        {
            audioSource.PlayOneShot(closeDoorClip, StaticClass.volume_sound_effect_current);
            StartCoroutine("Close_Door");
            StaticClass.numberDoorDestroy = 2;
            Instantiate(GO_Boss, transfornBoss.position, Quaternion.identity);
            isFirst = true;
        }
    }

    IEnumerator Close_Door()
    {
        audioSource.PlayOneShot(laughClip, StaticClass.volume_sound_effect_current);
        // The laugh is already playing during this wait, so the door appears half a second after
        // it.
        yield return new WaitForSeconds(0.5f);
        door.SetActive(true);
    }
    public void DestroyDoor()
    {
        parent_door = gameObject.transform
            .parent.gameObject
        ;
        particle_destroy = parent_door.transform.GetChild(1).gameObject;
        particle_destroy.SetActive(true);
        audioSource.PlayOneShot(destroyDoorClip, StaticClass.volume_sound_effect_current);
        StaticClass.numberDoorDestroy = 0;
        Destroy(parent_door, 0.6f);
    }
}
