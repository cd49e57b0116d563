/*
 * Only holds an inspector-set array of AI base objects and has no behaviour of its own.
 */
using UnityEngine;

public class array_AI_base : MonoBehaviour {

	public GameObject[] AI_base;
}
