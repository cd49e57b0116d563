using UnityEngine;

/// <summary>
/// Eases toward a point 20 above and 20 behind the target, and playerTransform must be assigned.
/// </summary>
public class CameraFollowAnimal : MonoBehaviour {

    public Transform playerTransform;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(playerTransform.position.x, playerTransform.position.y + 20, playerTransform.position.z - 20), 2.0f * Time.deltaTime);
    }
}
