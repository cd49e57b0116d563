/*
 * Awake registers the static instance and calls SpawnBoss, which after timeSpawnBoss6 seconds
 * creates an inactive boss at transformBossAppear and a door at this object's position.
 * SetActiveBoss later wakes that boss. DestroyDoor shows the door's second child, plays the break
 * clip at full volume and removes the door after 0.6 seconds. Boss6 calls DestroyDoor and then
 * SpawnBoss again, so each cycle overwrites the stored boss and door references.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SpawnBoss6 : MonoBehaviour {

	public static SpawnBoss6 intance;
	public GameObject BossSpawn;
	public GameObject Door;
	private GameObject instantiatedBoss,instantiatedObj;
	public Transform transformBossAppear;
	public AudioClip destroyDoorClip;
	private AudioSource audioSource;
	public int timeSpawnBoss6 = 6;
	void Awake()
	{
		intance = this;
		SpawnBoss ();
		audioSource = GetComponent<AudioSource> ();
	}
	public void SpawnBoss()
	{
		Invoke ("InstantiateBoss", timeSpawnBoss6);
		Debug.Log ("time start boss 6");
	}
	void InstantiateBoss()
	{
		instantiatedBoss = (GameObject)Instantiate (BossSpawn, transformBossAppear.position, Quaternion.identity);
		// The boss stays hidden until SetActiveBoss is called.
		instantiatedBoss.SetActive (false);
		instantiatedObj = (GameObject)Instantiate (Door, gameObject.transform.position, Quaternion.identity);
		Debug.Log ("boss appear !!!");
	}

	public void DestroyDoor()
	{
		instantiatedObj.transform.GetChild(1).gameObject.SetActive (true);
		audioSource.PlayOneShot (destroyDoorClip, 1);
		Destroy (instantiatedObj, 0.6f);
	}

	public void SetActiveBoss()
	{
		instantiatedBoss.SetActive (true);
	}
}
