/*
 * Tracks a bunker's health, which drops by 1 for each Player-tagged trigger contact and is shown
 * by a health bar's width and color. At zero it plays the destroyed animation, clears isShoot and
 * hides itself after 5 seconds. It comes back after timeRecycle more seconds with startHealth.
 */
using UnityEngine;

public class Bunker : MonoBehaviour {
    public SpriteRenderer healthBar;
    public Animator animator;
    public int startHealth = 10;
    public int currentHealth = 100;
    /// <summary>
    /// Scales health to the bar: with percent 0.01, health 50 gives width 0.5 and a color halfway
    /// from green to red.
    /// </summary>
    public float percent = 0.01f;
    public float timeRecycle = 5.0f;

    public bool isShoot = true;
	// Use this for initialization
	void Start () {
        currentHealth = startHealth;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Take 1 damage per hit.
            TakeDamage(1);
            if (currentHealth <= 0)
            {
                //set anim the sung bi bao
                animator.SetBool("b_bunker_destroyed", true);
                isShoot = false;
                Invoke("OffBunker", 5);
            }
            
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            
        }
    }


    public void TakeDamage(int mount)
    {
        currentHealth -= mount;
        UpdateHealthBar();
        
    }

    public void UpdateHealthBar()
    {
        healthBar.material.color = Color.Lerp(Color.green, Color.red, 1 - currentHealth * percent);
        healthBar.transform.localScale = new Vector3(currentHealth * percent, 1, 1);
    }

    public void OffBunker()
    {
        // RecycleBunker is scheduled before the object is deactivated.
        Invoke("RecycleBunker", timeRecycle);
        gameObject.SetActive(false);
    }

    public void RecycleBunker()
    {
        isShoot = true;
        currentHealth = startHealth;
        UpdateHealthBar();
        gameObject.SetActive(true);
    }

}
