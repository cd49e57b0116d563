/*
 * Plays heli_clip once on the required AudioSource at StaticClass's current sound-effect volume
 * when the object starts.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class sound_heli : MonoBehaviour {

    private AudioSource audios;
    public AudioClip heli_clip;
    void Start()
    {
        audios = GetComponent<AudioSource>();
        audios.PlayOneShot(heli_clip, StaticClass.volume_sound_effect_current);

    }
}
