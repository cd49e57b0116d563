/*
 * A component holding only a public baseDamage value.
 */
using UnityEngine;

public class MeleeWeponInfo : MonoBehaviour {
	public float baseDamage;
}
