/*
 * Plays a helicopter sound on creation. Spawn_Boss_Heli places the boss prefab, then spawns each
 * listEnemy prefab in order, one every half second, and stops once the list is used up.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class Heli_bh : MonoBehaviour {

    AudioSource audios;
    public AudioClip heli_clip;
	void Awake(){
        audios = GetComponent<AudioSource>();
        audios.PlayOneShot(heli_clip, StaticClass.volume_sound_effect_current);
	}
	public GameObject[] listEnemy;
	public GameObject bh_boss;
    public void Spawn_Boss_Heli(){
		Instantiate(bh_boss,new Vector3(transform.position.x+1.26f,transform.position.y,transform.position.z+1.68f-2),Quaternion.identity);
		InvokeRepeating("SpawnBH", 0f, 0.5f);
	}
	/// <summary>
	/// This is the index of the next prefab to spawn. It is reset to 0 afterwards, so a later
	/// Spawn_Boss_Heli call starts over.
	/// </summary>
	private int i = 0;
    void SpawnBH(){
		if (i < listEnemy.Length) {
			Instantiate (listEnemy [i], new Vector3 (transform.position.x + 1.26f, transform.position.y, transform.position.z + 3), Quaternion.identity);
			i++;
		} else {
			CancelInvoke("SpawnBH");
			i = 0;

		}
	}
    public void Destroy_heli_bh(){
		Destroy(this.gameObject.transform.parent.gameObject,1f);
	}

}
