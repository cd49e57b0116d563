using UnityEngine;

public class MusicBackground : MonoBehaviour {
    AudioSource audios;
	// Use this for initialization
	void Start () {
        audios = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        // Re-read every frame so slider changes apply at once. Requires an AudioSource on this
        // object.
        audios.volume = PlayerPrefs.GetFloat("p_volumeMusic");
	}
}
