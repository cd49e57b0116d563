using UnityEngine;

/// <summary>
/// Explosion that damages every collider carrying the configured tag and pushes it along x.
/// </summary>
public class Grenade : MonoBehaviour {
    AudioSource audios;
    // Use this for initialization
    void Start () {
        audios = GetComponent<AudioSource>();
        audios.volume = StaticClass.volume_sound_effect_current;
	}
	
    public int damage = 20;  // Explosion damage.
    public string tag = "Enemy"; // Tag of enemies.

	void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(tag))
        {
            // If hits enemy.
            // Damage enemy.
            other.SendMessage("TakeDamage", damage);
            // The push is opposite to the sign of the target's x scale, and the target must have a
            // Rigidbody.
            other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(other.transform.localScale.x * -2000, 0, 0), ForceMode.Acceleration);
        }
    }
}
