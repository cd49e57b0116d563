/*
 * A child of the player object that sets its volume and destroys itself after timeDestroy seconds.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class itemupdate : MonoBehaviour {
    public float timeDestroy=5f;
    float playerScaleX;
    GameObject player;
    float x;
    private AudioSource audios;
    void Start()
    {
        audios = GetComponent<AudioSource>();
        audios.volume = StaticClass.volume_sound_effect_current;
        player = this.gameObject.transform.parent.gameObject;
        playerScaleX = player.transform.localScale.x;
        Destroy(this.gameObject, timeDestroy);
    }
    void Update()
    {
        // Any change in the player's x scale, such as 1 to −1, negates this object's x scale and
        // sets y and z to 1.
        if (playerScaleX != player.transform.localScale.x)
        {
            playerScaleX = player.transform.localScale.x;
            this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x *-1, 1f, 1f);
        }
    }
}
