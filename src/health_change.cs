/*
 * While change is true, the Image colour cycles between A and B and the clip plays once per
 * activation. When change is false, the colour holds at A and the sound is ready to play again.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class health_change : MonoBehaviour
{
    public Color A = Color.magenta, B = Color.blue;
    public float speed = 1;
    Image col;
    public bool change;
    AudioSource audios;
    public AudioClip clip_health_increase;
    bool isPlaying;
    bool isEffect;
    // Use this for initialization
    void Start()
    {
        audios = GetComponent<AudioSource>();
        col = this.gameObject.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (change)
        {

            // PingPong goes 0 to 1 and back, so at speed 1 the colour moves from A to B in one
            // second and back in the next.
            col.color = Color.Lerp(A, B, Mathf.PingPong(Time.time * speed, 1));
            if (!isPlaying)
            {
                audios.PlayOneShot(clip_health_increase, 0.7f);
                // isPlaying keeps the clip from replaying every frame.
                isPlaying = true;
            }
        }
        else
        {
            col.color = A;
            isPlaying = false;
        }
        
    }
}
