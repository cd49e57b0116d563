/*
 * At start, sets the required AudioSource's volume 0.1 above StaticClass's current sound-effect
 * volume.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class soundfxshell : MonoBehaviour {
    AudioSource audios;
    void Start()
    {
        audios = GetComponent<AudioSource>();
        audios.volume = StaticClass.volume_sound_effect_current + 0.1f;
    }
}
