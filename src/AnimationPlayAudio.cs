/*
 * Plays sound clips as one-shots on the required AudioSource, each at the shared sound-effect
 * volume in StaticClass. The Play methods have no callers here, so they are reached by name
 * through Unity messaging, such as animation events.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AnimationPlayAudio : MonoBehaviour {
    AudioSource audios;
    public AudioClip still;
    public AudioClip walk;
    public AudioClip[] randomHurt;
    public AudioClip[] randomAttack;
    public AudioClip dead;
    public AudioClip attack1;
    public AudioClip attack2;
    public AudioClip attack3;
    // Use this for initialization
    void Start () {
        // Every Play method uses this reference, so none of them may run before Start.
        audios = GetComponent<AudioSource>();
    }

    void PlayAttack1()
    {
        audios.PlayOneShot(attack1, StaticClass.volume_sound_effect_current);
    }

    void PlayAttack2()
    {
        audios.PlayOneShot(attack2, StaticClass.volume_sound_effect_current);
    }

    void PlayAttack3()
    {
        audios.PlayOneShot(attack3, StaticClass.volume_sound_effect_current);
    }

    void PlayStill()
    {
        audios.PlayOneShot(still, StaticClass.volume_sound_effect_current);
    }

    void PlayWalk()
    {
        audios.PlayOneShot(walk, StaticClass.volume_sound_effect_current);
    }

    void PlayRandomHurt()
    {
        if (randomHurt.Length > 0)
        {
            // Random.Range with ints excludes the upper bound, so i runs from 0 to Length-1; the
            // length check above skips an empty array.
            int i = Random.Range(0, randomHurt.Length);
            audios.PlayOneShot(randomHurt[i], StaticClass.volume_sound_effect_current);
        }
    }

    void PlayRandomAttack()
    {
        if (randomAttack.Length > 0)
        {
            int i = Random.Range(0, randomAttack.Length);
            audios.PlayOneShot(randomAttack[i], StaticClass.volume_sound_effect_current);
        }
    }

    void PlayDead()
    {
        audios.PlayOneShot(dead, StaticClass.volume_sound_effect_current);
    }
}
