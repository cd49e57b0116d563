using UnityEngine;

/// <summary>
/// Top-down camera that eases toward a point 15 up and 13 behind the player.
/// </summary>
public class CameraFollow : MonoBehaviour {
    public static CameraFollow Instance;
    public float timer = 0;
    GameObject playerTransform;
    // Use this for initialization
    void Start ()
    {
        Instance = this;
        // The search waits one second, presumably so the player has been spawned first.
        Invoke("FindPlayer", 1.0f);
	}

    void FindPlayer()
    {
        // If no object is tagged Player, Find returns null and the next physics step searches again.
        playerTransform = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (playerTransform != null)
        {
            timer += Time.deltaTime;
            if (playerTransform != null)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(playerTransform.transform.position.x, 15, playerTransform.transform.position.z - 13), 5.0f * Time.deltaTime);
            }
        }
        else
        {
            FindPlayer();
        }
    }
}
