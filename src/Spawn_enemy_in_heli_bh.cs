/*
 * Spawns five copies of the enemy prefab at this object's position, all unrotated, 4.5 seconds
 * after starting.
 */
using UnityEngine;

public class Spawn_enemy_in_heli_bh : MonoBehaviour {

    public GameObject enemy;

	void Start () {
        Invoke("Spawn_enemy_in_heli", 4.5f);
	}
    void Spawn_enemy_in_heli()
    {
        for (int i = 0; i < 5; i++)
        {
            Instantiate(enemy, this.gameObject.transform.position, Quaternion.Euler(0, 0, 0));
        }
    }
}
