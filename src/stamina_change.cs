/*
 * While StaticClass.isChangeStamina is set, pulses this Image's colour between A and B, and clears
 * the flag three seconds after the pulse starts. Otherwise it holds colour A.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class stamina_change : MonoBehaviour {

	UnityEngine.UI.Image col;


	public Color A = Color.magenta;
	public Color B = Color.blue;
	public float speed = 4;
	AudioSource audios;
	public AudioClip clip_stamina_increase;
	bool isPlaying = false;
	void Start () {
		audios = GetComponent<AudioSource> ();
		col = gameObject.GetComponent<UnityEngine.UI.Image>();


	}	
	void Update () 
	{
		if (StaticClass.isChangeStamina) {
			
			// PingPong(Time.time * speed, 1) runs from 0 to 1 and back, so with speed 4 one full A
			// to B to A cycle takes half a second.
			col.color = Color.Lerp (A, B, Mathf.PingPong(Time.time * speed, 1));

			// isPlaying allows only one timer per raise; it resets when the flag drops, so a later
			// raise starts a new timer.
			if (!isPlaying) {
			
				StartCoroutine (EffectChange ());
				isPlaying = true;	
			}

		} else {
			col.color = A;
			isPlaying = false;
		}


	}

	IEnumerator EffectChange()
	{
		yield return new WaitForSeconds (3);
		StaticClass.isChangeStamina = false;

	}
}
