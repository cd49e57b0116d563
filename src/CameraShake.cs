/*
 * Shakes the object named "Main Camera" with fixed settings by passing its Vibration component a
 * position offset, a rotation, a speed, a damping factor and a shake count. Awake caches that
 * component, so ShakeCamera must not be called before Awake has run.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{
	private GameObject objectToVibrate;
	private Vibration vibration;

	private float xVibe = 0.2f;
	private float yVibe = 0.2f;
	private float zVibe = 0.2f;
	private float xRot = 0.02f;
	private float yRot = -0.02f;
	private float zRot = -0.02f;
	private float speed = 60.0f;
	private float diminish = 0.5f;
	private int numberOfShakes = 4;
	private float randomMin = -1.0f;
	private float randomMax = 1.0f;
	private float randomRotationMin = -0.2f;
	private float randomRotationMax = 0.2f;

	void Awake()
	{
		// The camera is looked up by name only once, and ShakeCamera needs this object to carry a
		// Vibration component.
		objectToVibrate = GameObject.Find ("Main Camera");
		vibration = objectToVibrate.GetComponent<Vibration> ();
	}

	public void ShakeCamera()
	{
		// The rotation is a raw Quaternion with w = 1 and small x, y and z, not one built from
		// Euler angles.
		vibration.StartShaking(new Vector3(xVibe, yVibe, zVibe),
		                       new Quaternion(xRot, yRot, zRot,1.0f),
		                       speed,
		                       diminish,
		                       numberOfShakes);
	}
}
