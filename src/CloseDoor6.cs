/*
 * Locks the player into boss room 6. On the first player entry it plays the close and laugh clips
 * and raises the door after 0.5 seconds. It also stores 6 in StaticClass.numberDoorDestroy, spawns
 * GO_Boss at the first child's position and queues one helicopter enemy for 15 seconds later.
 * DestroyDoor, called through the static instance, shows the parent's second child, resets the
 * room number to 0 and destroys the parent after 0.6 seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class CloseDoor6 : MonoBehaviour {

	public GameObject GO_Boss;
	public GameObject door;
	private GameObject parent_door;
	private GameObject particle_destroy;
	private Transform transfornBoss;
	private bool isFirst;

	public AudioClip laughClip,closeDoorClip;
	private AudioSource audioSource;
	public AudioClip destroyDoorClip;
	public static CloseDoor6 intance;
	GameObject GO;
	public GameObject heli_enemy;
	void Awake()
	{
		intance = this;
		audioSource = GetComponent<AudioSource>();
		transfornBoss = gameObject.transform.GetChild (0).transform;
	}
	void OnEnable()
	{
		isFirst = false;
		// Re-enabling rearms the one-shot trigger and hides the parent's third child.
		GO = gameObject.transform.parent.gameObject;
		GO.transform.GetChild (2).gameObject.SetActive (false);
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Player") && !isFirst) {
			audioSource.PlayOneShot(closeDoorClip, StaticClass.volume_sound_effect_current);
			StartCoroutine ("Close_Door");
			StaticClass.numberDoorDestroy = 6;
			Instantiate (GO_Boss, transfornBoss.position, Quaternion.identity);
			isFirst = true;
			// Cancelling first keeps at most one helicopter call pending if the trigger is rearmed
			// within 15 seconds.
			CancelInvoke ("Ins_heli");
			Invoke ("Ins_heli", 15);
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
		StaticClass.numberDoorDestroy = 0;
		Destroy (parent_door,0.6f);
	}
	void Ins_heli()
	{
		// The offset of 2 to 11 is subtracted, so this helicopter appears left of the boss point,
		// unlike rooms 4 and 8.
		int offset = Random.Range (2, 12);
		Instantiate (heli_enemy, new Vector3 (transfornBoss.position.x -offset , transfornBoss.position.y, transfornBoss.position.z), Quaternion.identity);
	}
}
