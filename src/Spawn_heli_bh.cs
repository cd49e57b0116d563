/*
 * On the player's first entry, spawns heli_bh at this object's first child, which acts as the
 * spawn point.
 */
using UnityEngine;

public class Spawn_heli_bh : MonoBehaviour {

    public GameObject heli_bh;
    private Transform transform_heli;
    private bool isFirst = true;
    void Awake()
    {
        // This object needs at least one child, and that child's transform is cached once here.
        transform_heli = this.gameObject.transform.GetChild(0).gameObject.GetComponent<Transform>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (isFirst)
            {
                Instantiate(heli_bh, transform_heli.position, Quaternion.Euler(0,0,0));
                isFirst = false;
            }
        }
    }
}
