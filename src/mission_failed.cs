/// <summary>
/// mission_failed.cs.cs 
/// mất nhiệm vụ =(((y)))
/// hình ảnh xuất hiện, âm thanh
/// cần: hình ảnh+ âm thanh
/// nằm ở gameobject: panel_mission_failed
/// </summary>
using UnityEngine;
using System.Collections;

public class mission_failed : MonoBehaviour {

	public AudioClip clip_missionfailed;
	private AudioSource audioSource;
	void OnEnable () 
	{
		audioSource = GetComponent<AudioSource> ();
		// The sound plays 2 s after showing and the panel hides itself after 6 s.
		StartCoroutine (Disable_mission_failed ());
	}

	IEnumerator Disable_mission_failed()
	{
		yield return new WaitForSeconds (2);
		audioSource.PlayOneShot (clip_missionfailed, StaticClass.volume_sound_effect_current);
		yield return new WaitForSeconds (4);
		// Deactivating stops this coroutine, so the next enable starts a fresh timer.
		gameObject.SetActive (false);
	}
}
