using UnityEngine;

/// <summary>
/// Projectile that flies straight at the player and every 2 seconds jumps back to its parent to aim
/// again.
/// </summary>
public class BulletMove : MonoBehaviour {

    public GameObject player;
    public Transform positionBullet;
    public float speed = 10.0f;
    public float timeDisplay = 2.0f;

	// Use this for initialization
	void Start () {
        player = GameObject.FindWithTag("Player");
        transform.LookAt(player.transform);
        //fix vi tri neu ra khoi bunker
        InvokeRepeating("SetPosition", timeDisplay, 2.0f);
    }

    Bunker bunkerScript;

	
	// Update is called once per frame
	void Update () {
        //fix huong di thang
        transform.Translate(speed * Vector3.forward * Time.deltaTime);
    }

    public void SetPosition()
    {
        player = GameObject.FindWithTag("Player");
        // Needs a parent. The aim point sits 0.5 above the player's pivot.
        transform.position = transform.parent.position;
        transform.LookAt(new Vector3(player.transform.position.x, player.transform.position.y + 0.5f, player.transform.position.z));
    }

    /// <summary>
    /// Movement stops while off screen and resumes when the object becomes visible.
    /// </summary>
    void OnBecameInvisible()
    {
        enabled = false;
    }

    void OnBecameVisible()
    {
        enabled = true;
    }
}
