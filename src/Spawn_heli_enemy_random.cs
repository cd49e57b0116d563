/*
 * Spawns heli_enemy on a player entry that passes Utils.RandomPercent(60). Failed rolls leave the
 * trigger armed, and a success destroys it one second later.
 */
using UnityEngine;

public class Spawn_heli_enemy_random : MonoBehaviour {
    public GameObject heli_enemy;
	private bool isFirst = true;
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			if (isFirst &&Utils.RandomPercent(60)) {
				Instantiate (heli_enemy, this.gameObject.transform.position, Quaternion.identity);
				isFirst = false;
				Destroy(this.gameObject,1f);
			}
		}
	}
}
