using UnityEngine;

/// <summary>
/// isTalking is true while a conversation with a non-player character is open; the pause menu does
/// not open then.
/// </summary>
public class NCPConvesation : MonoBehaviour {
	public static NCPConvesation instance;
	public bool isTalking;

	void Awake () {
		instance = this;
	}
}
