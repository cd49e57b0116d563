using UnityEngine;

public class soundAndEffect : MonoBehaviour {
	public AudioClip clip_bullet;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Key 9 plays clip_bullet at this object's position.
		if(Input.GetKeyDown("9"))
		{
			PlayClipEffect(clip_bullet,this.gameObject.transform);
		}
	}
	/// <summary>
	/// Plays the clip effect.
	/// </summary>
	/// <param name="clip">Clip.</param>
	/// <param name="trans">Trans.</param>
	void PlayClipEffect(AudioClip clip, Transform trans)
	{
		// A missing key reads as 0, so the effect is silent until a volume has been saved.
		float sound = PlayerPrefs.GetFloat ("p_volumeEffect");
		AudioSource.PlayClipAtPoint (clip, trans.position, sound);
	}
}
