using UnityEngine;

/// <summary>
/// Bullet that always leaves an explosion when it ends, whether it timed out or struck an enemy.
/// </summary>
public class SharkBullet : MonoBehaviour {
    public GameObject explore;
    float spawnTime;                     // Set when the bullet is spawned.
    int count = 0;

    public float lifeTime = 0.2f;

    void OnEnable()
    {
        spawnTime = Time.time;
    }
    // Update is called once per frame
    void Update()
    {
        if (Time.time > spawnTime + lifeTime)
        {
            DestroyBullet();
        }

    }
    void DestroyBullet()
    {
        // Only the first end counts: a second hit or the lifetime in the same frame makes no more
        // explosions before the deferred Destroy.
        if (count > 0) return;
        count++;
        // The explosion is created before the bullet is destroyed, while its position is still
        // available.
        Instantiate(explore, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            DestroyBullet();
        }
    }
}
