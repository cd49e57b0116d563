/*
 * Locks the player into boss room 8. On the first player entry it plays the close and laugh clips
 * and raises the door after 0.5 seconds. It also stores 8 in StaticClass.numberDoorDestroy, spawns
 * GO_Boss at the first child's position and queues one helicopter enemy for 30 seconds later.
 * DestroyDoor, called through the static instance, shows the parent's second child, resets the
 * room number to 0 and destroys the parent after 0.6 seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class CloseDoor8 : MonoBehaviour {

	public GameObject GO_Boss;
	public GameObject door;
	private GameObject parent_door;
	private GameObject particle_destroy;
	private Transform transfornBoss;
	private bool isFirst;

	public AudioClip laughClip,closeDoorClip;
	private AudioSource audioSource;
	public AudioClip destroyDoorClip;
	public static CloseDoor8 intance;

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
			StaticClass.numberDoorDestroy = 8;
			Instantiate (GO_Boss, transfornBoss.position, Quaternion.identity);
			isFirst = true;
			// Cancelling first keeps at most one helicopter call pending if the trigger is rearmed
			// within 30 seconds.
			CancelInvoke ("Ins_heli");
			Invoke ("Ins_heli", 30);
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
		// Range (4, 12) gives 4 to 11 units to the right, a larger minimum gap than room 4's 2.
		int offset = Random.Range (4, 12);
		Instantiate (heli_enemy, new Vector3 (transfornBoss.position.x +offset , transfornBoss.position.y, transfornBoss.position.z), Quaternion.identity);
	}
}
