/*
 * When an Enemy-tagged collider enters, reads baseDamage from MeleeWeponInfo at a fixed path under
 * the parent and sends it to TakeDamage as an int.
 */
using UnityEngine;

public class MeleeDamage : MonoBehaviour
{
    public float damage;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            damage = transform.parent.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetComponent<MeleeWeponInfo>().baseDamage;
            other.SendMessage("TakeDamage", (int)damage);
        }
    }

}
