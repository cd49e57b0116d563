/*
 * Instantiates objectToSpawn at this trigger once, on the first player entry after CameraFollow's
 * timer exceeds minTime; isActive blocks any repeat.
 */
using UnityEngine;

public class SpawnObject : MonoBehaviour {
    public float minTime;
    public GameObject objectToSpawn;
    bool isActive;
    
    void Start () {
	    
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !isActive && CameraFollow.Instance.timer > minTime)
        {
            isActive = true;
            Instantiate(objectToSpawn, transform.position, Quaternion.identity);
        }

    }
}
