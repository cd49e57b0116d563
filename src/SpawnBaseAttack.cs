/*
 * When the player enters the trigger, a percentOfActive roll may start a repeating Spawn every
 * delaySpawn seconds. Each call spawns one random enemy through Spawner.Spawn. The enemy appears
 * at the positionToSpawn entry with the same index, so that array must be at least as long as
 * enemies. Spawning stops once quanityToSpawn enemies are out or StaticClass.currentEnemy reaches
 * 10. Stopping also resets count, so a later entry can spawn a fresh wave.
 */
using UnityEngine;
public class SpawnBaseAttack : MonoBehaviour {
    private int count = 0;
    [Range(1, 4)]
	public GameObject[] enemies;
    public Transform[] positionToSpawn;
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
        if (count < quanityToSpawn && StaticClass.currentEnemy < 10)
        {
            count++;
            int random = Random.Range(0, enemies.Length);
            int distance = Random.Range(-2, 2);
            Vector3 pos = new Vector3();
            pos.x = transform.position.x + distance;
            pos.z = transform.position.z + distance;
            pos.y = transform.position.y;
            
            // put down
			if (random != 2) {
				Spawner.Spawn (enemies [random], positionToSpawn[random].position, Quaternion.identity);
			} else {
				// Only the enemy at index 2 is tilted 45 degrees on x.
				Spawner.Spawn (enemies [random], positionToSpawn[random].position, Quaternion.Euler(45,0,0));
			}
            
        }
        else
        {
            CancelInvoke("Spawn");
            count = 0;
        }
    }
}
