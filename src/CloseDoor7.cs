/*
 * Locks the player into boss room 7. On the first player entry it plays the close and laugh clips,
 * raises the door after 0.5 seconds, stores 7 in StaticClass.numberDoorDestroy and spawns GO_Boss
 * at the first child's position. DestroyDoor, called through the static instance, shows the
 * parent's second child, resets the room number to 0 and removes the parent after 0.6 seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class CloseDoor7 : MonoBehaviour {

	public GameObject GO_Boss;
	public GameObject door;
	private GameObject parent_door;
	private GameObject particle_destroy;
	private Transform transfornBoss;
	private bool isFirst;

	public AudioClip laughClip,closeDoorClip;
	private AudioSource audioSource;
	public AudioClip destroyDoorClip;
	public static CloseDoor7 intance;
	GameObject GO;
	void Awake()
	{
		intance = this;
		audioSource = GetComponent<AudioSource>();
		transfornBoss = gameObject.transform.GetChild (0).transform;
	}
	void OnEnable()
	{
		isFirst = false;
		GO = gameObject.transform.parent.gameObject;
		// Re-enabling rearms the one-shot trigger and hides the parent's third child.
		GO.transform.GetChild (2).gameObject.SetActive (false);
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Player") && !isFirst) {
			audioSource.PlayOneShot(closeDoorClip, StaticClass.volume_sound_effect_current);
			StartCoroutine ("Close_Door");
			StaticClass.numberDoorDestroy = 7;
			Instantiate (GO_Boss, transfornBoss.position, Quaternion.identity);
			isFirst = true;
		}
	}
	IEnumerator Close_Door()
	{
		audioSource.PlayOneShot(laughClip, StaticClass.volume_sound_effect_current);
		yield return new WaitForSeconds (0.5f);
		door.SetActive (true);
	}

	public void DestroyDoor()
	{
		parent_door = gameObject.transform.parent.gameObject;
		particle_destroy = parent_door.transform.GetChild (1).gameObject;
		particle_destroy.SetActive (true);
		audioSource.PlayOneShot (destroyDoorClip, StaticClass.volume_sound_effect_current);
		// Zero means no boss room is pending, so ResetBoss will no longer reset this base after a
		// death.
		StaticClass.numberDoorDestroy = 0;
		Destroy (parent_door,0.6f);
	}
}
