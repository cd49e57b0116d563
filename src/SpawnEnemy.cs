/*
 * Works like the base-attack spawner, but instantiates directly near this object and caps spawning
 * at StaticClass.maxCurrentEnemy instead of a fixed 10. Each trigger entry by the player may start
 * a repeating Spawn, and Spawn keeps going until quanityToSpawn enemies are out or the cap is
 * reached, then cancels and resets count.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour {
    private int count = 0;
    
    public GameObject[] enemies;
    public int quanityToSpawn = 1;
    [Range(0.05f, 5)]
	public float delaySpawn = 0.2f;
    [Range(0, 100)]
    public int percentOfActive = 70;

    void Start () {
	    
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            if (Utils.RandomPercent(percentOfActive))
            {
                InvokeRepeating("Spawn", 0, delaySpawn);
            }
        }
    }

    void Spawn()
    {
        if (count < quanityToSpawn && StaticClass.currentEnemy < StaticClass.maxCurrentEnemy)
        {
            count++;
            int random = Random.Range(0, enemies.Length);
            // Integer Range excludes 2, so the offset is -2 to 1. It is applied equally to x and
            // z, so spawns fall on a diagonal through this object.
            int distance = Random.Range(-2, 2);
            Vector3 pos = new Vector3();
            pos.x = transform.position.x + distance;
            pos.z = transform.position.z + distance;
            pos.y = transform.position.y;
            
            // put down
			if (random != 2) {
				Instantiate (enemies [random], pos, Quaternion.identity);
			} else {
				Instantiate (enemies [random], pos, Quaternion.Euler(45,0,0));
			}
            
        }
        else
        {
            CancelInvoke("Spawn");
            count = 0;
        }
    }
}
