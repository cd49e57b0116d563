/*
 * Locks the player into boss room 5. On the first player entry it plays the close and laugh clips,
 * raises the door after 0.5 seconds, stores 5 in StaticClass.numberDoorDestroy and spawns GO_Boss
 * at the first child's position. DestroyDoor, called through the static instance, shows the
 * parent's second child, resets the room number to 0 and destroys the parent after 0.6 seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class CloseDoor5 : MonoBehaviour {

	public GameObject GO_Boss;
	public GameObject door;
	private GameObject parent_door;
	private GameObject particle_destroy;
	private Transform transfornBoss;
	private bool isFirst;

	public AudioClip laughClip,closeDoorClip;
	private AudioSource audioSource;
	public AudioClip destroyDoorClip;
	public static CloseDoor5 intance;
	GameObject GO;
	void Awake()
	{
		intance = this;
		audioSource = GetComponent<AudioSource>();
		transfornBoss = gameObject.transform.GetChild (0).transform;
	}
	void OnEnable()
	{
		// Only the one-shot flag is rearmed here, and the parent's children are left untouched.
		isFirst = false;
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Player") && !isFirst) {
			audioSource.PlayOneShot(closeDoorClip, StaticClass.volume_sound_effect_current);
			StartCoroutine ("Close_Door");
			StaticClass.numberDoorDestroy = 5;
			Instantiate (GO_Boss, transfornBoss.position, Quaternion.identity);
			isFirst = true;
		}
	}
	IEnumerator Close_Door()
	{
		audioSource.PlayOneShot(laughClip, StaticClass.volume_sound_effect_current);
		// Running as a coroutine lets the door appear half a second after the laugh clip starts,
		// without blocking the trigger handler.
		yield return new WaitForSeconds (0.5f);
		door.SetActive (true);
	}

	public void DestroyDoor()
	{
		parent_door = gameObject.transform.parent.gameObject;
		particle_destroy = parent_door.transform.GetChild (1).gameObject;
		particle_destroy.SetActive (true);
		audioSource.PlayOneShot (destroyDoorClip, StaticClass.volume_sound_effect_current);
		StaticClass.numberDoorDestroy = 0;
		Destroy (parent_door,0.6f);
	}
}
