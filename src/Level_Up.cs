/*
 * Each time the object is enabled, it shows the start particle and plays the level-up clip 2
 * seconds later. After 9 more seconds it hides the particle and disables itself, ready for the
 * next enable.
 */
using UnityEngine;
using System.Collections;

public class Level_Up : MonoBehaviour {

	public AudioClip clip_levelup;
	public GameObject Start_particle;
	private AudioSource audioSource;

	void OnEnable () 
	{
		audioSource = GetComponent<AudioSource> ();
		StartCoroutine (Disable_mission_failed ());
		Start_particle.SetActive (true);
	}

	IEnumerator Disable_mission_failed()
	{
		yield return new WaitForSeconds (2);
		audioSource.PlayOneShot (clip_levelup, StaticClass.volume_sound_effect_current);
		yield return new WaitForSeconds (9);
		Start_particle.SetActive (false);
		gameObject.SetActive (false);
	}
}
