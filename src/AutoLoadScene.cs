/*
 * Waits timeEnd seconds after Start, then loads the MainMenu scene.
 */
using UnityEngine;

public class AutoLoadScene : MonoBehaviour {

	public float timeEnd =6.0f;
	// Use this for initialization
	void Start () {
		Invoke ("LoadScene", timeEnd);

	}
	
	void LoadScene () {
		Application.LoadLevel("MainMenu");
	}
}
