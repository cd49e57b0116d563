/*
 * Sets the required AudioSource to the current sound-effect volume, then destroys this object
 * after timeDestroy seconds (6 by default).
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class soundfxitem : MonoBehaviour {

    public float timeDestroy = 6f;
    private AudioSource audios;
    void Start()
    {
        audios = GetComponent<AudioSource>();
        audios.volume = StaticClass.volume_sound_effect_current;
        Destroy(this.gameObject, timeDestroy);
    }
}
