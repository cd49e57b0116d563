/*
 * On the player's first entry, spawns every array_AI prefab here and destroys this trigger after
 * one second.
 */
using UnityEngine;

public class TriggerSpawnEnemy : MonoBehaviour {

    public GameObject[] array_AI;
	private bool isFirst=true;
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
            if (isFirst)
            {
                for (int i = 0; i < array_AI.Length; i++)
                {
                    Instantiate(array_AI[i], this.gameObject.transform.position, Quaternion.identity);
                }
                // Blocks repeat spawns during the one-second delay before destruction.
                isFirst = false;
                Destroy(this.gameObject, 1f);
            }
		}
        if (other.CompareTag("PlayerBullet"))
        {
        }
	}
}
