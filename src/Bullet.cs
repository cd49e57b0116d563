/*
 * Ends a projectile's life through Spawner after lifeTime seconds. On touching a Player, Animal or
 * Pet collider it ends at once, after spawning bulletHit at its position.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public GameObject bulletHit;

    float spawnTime;                     // Set when the bullet is spawned.
    int count = 0;

    public float lifeTime = 0.2f;

    void OnEnable()
    {
        // Set on every enable rather than in Start, so each reuse restarts the timer.
        spawnTime = Time.time;
    }
    // Update is called once per frame
    void Update () {
        if (Time.time > spawnTime + lifeTime)
        {
            DestroyBullet();
        }
    }

    void DestroyBullet()
    {
        Spawner.Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")|| other.CompareTag("Animal") || other.CompareTag("Pet"))
        {
            Spawner.Spawn(bulletHit, gameObject.transform.position, Quaternion.identity);
            this.DestroyBullet();
        }
    }
}
