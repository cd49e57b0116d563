using UnityEngine;

/// <summary>
/// Shakes this object's transform about where it rests: each shake is one swing out along +distance
/// and back through -distance, at speed radians a second, and each is diminish times the one before.
/// Only the offset is added and taken away again, so whatever moves the object keeps moving it, and
/// it is back at rest after the last shake.
/// </summary>
public class Vibration : MonoBehaviour {
	public Preset preset = new Preset();

	private Vector3 shakeDistance;
	private Quaternion rotationAmount;
	private float shakeSpeed;
	private float decreaseMultiplier;
	private int shakesLeft;
	private float amount;
	private float angle;
	private Vector3 offset;
	private Quaternion rotationOffset = Quaternion.identity;

	void Awake () {
		if (preset.vibrateOnAwake) {
			StartShaking(preset.startingShakeDistance, preset.startingRotationAmount, preset.shakeSpeed,
			             preset.decreaseMultiplier, preset.numberOfShakes);
		}
	}

	/// <summary>
	/// The rotation's x, y and z are the most it turns, as raw quaternion components; its w is not used.
	/// </summary>
	public void StartShaking(Vector3 distance, Quaternion rotation, float speed, float diminish, int shakes) {
		shakeDistance = distance;
		rotationAmount = rotation;
		shakeSpeed = speed;
		decreaseMultiplier = diminish;
		shakesLeft = shakes;
		amount = 1f;
		angle = 0f;
	}

	void Update () {
		if (shakesLeft <= 0)
			return;
		angle += shakeSpeed * Time.deltaTime;
		while (angle >= 2f * Mathf.PI && shakesLeft > 0) {
			angle -= 2f * Mathf.PI;
			shakesLeft--;
			amount *= decreaseMultiplier;
		}
		float s = shakesLeft > 0 ? Mathf.Sin(angle) * amount : 0f;
		Vector3 newOffset = shakeDistance * s;
		// Lerp with t = 1 gives the quaternion normalized.
		Quaternion newRotation = Quaternion.Lerp(Quaternion.identity,
			new Quaternion(rotationAmount.x * s, rotationAmount.y * s, rotationAmount.z * s, 1f), 1f);
		transform.localPosition += newOffset - offset;
		transform.localRotation = transform.localRotation * Quaternion.Inverse(rotationOffset) * newRotation;
		offset = newOffset;
		rotationOffset = newRotation;
	}
}
