/*
 * Plays a helicopter sound when created. Spawn_Boss_Heli places bh_front, then a repeating 0.5 s
 * invoke releases each listEnemy prefab in turn. When the list runs out, the invoke cancels itself
 * and the index resets.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class Heli_enemy : MonoBehaviour {

    private AudioSource audios;
    public AudioClip heli_clip;
    private int i = 0;
    public GameObject[] listEnemy;
    public GameObject bh_front;

    void Awake()
    {
        audios = GetComponent<AudioSource>();
        audios.PlayOneShot(heli_clip, StaticClass.volume_sound_effect_current);
    }

    public void Spawn_Boss_Heli()
    {
        // The front prefab sits at z − 1.32 (1.68 − 3), while SpawnBH places enemies at z + 3.
        // Both are shifted 1.26 on x.
        Instantiate(bh_front, new Vector3(transform.position.x + 1.26f, transform.position.y, transform.position.z + 1.68f - 3), Quaternion.identity);
        InvokeRepeating("SpawnBH", 0f, 0.5f);
    }

    void SpawnBH()
    {
        // With three prefabs, the ticks at 0, 0.5 and 1 s spawn them, and the tick at 1.5 s
        // cancels the repeat.
        if (i < listEnemy.Length)
        {
            Instantiate(listEnemy[i], new Vector3(transform.position.x + 1.26f, transform.position.y, transform.position.z + 3), Quaternion.identity);
            i++;
        }
        else
        {
            CancelInvoke("SpawnBH");
            i = 0;

        }
    }
    public void Destroy_heli_bh()
    {
        Destroy(this.gameObject.transform.parent.gameObject, 1f);
    }

}
