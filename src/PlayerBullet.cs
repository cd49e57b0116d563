using UnityEngine;

/// <summary>
/// Player bullet, returned through Spawner when it times out or touches an enemy.
/// </summary>
public class PlayerBullet : MonoBehaviour {

    float spawnTime;                     // Set when the bullet is spawned.
    int count = 0;

    public float lifeTime = 0.2f;

    void OnEnable()
    {
        // Reset on each enable so that a reused bullet does not expire at once.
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
        if (other.CompareTag("Enemy"))
        {
            DestroyBullet();
        }
    }
}
