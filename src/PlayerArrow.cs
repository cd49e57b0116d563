using UnityEngine;

/// <summary>
/// Player arrow that is destroyed after lifeTime seconds or on touching an enemy.
/// </summary>
public class PlayerArrow : MonoBehaviour {

    float spawnTime;                     // Set when the arrow is spawned.
    int count = 0;

    public float lifeTime = 0.2f;

    

    void OnEnable()
    {
        // Lifetime is counted from when the object is enabled, not from when it is created.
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
