/*
 * Destroys its own game object second seconds after Start runs.
 */
using UnityEngine;

public class DestroyAfterSecond : MonoBehaviour 
{
	public float second;
	void Start () 
	{
		Destroy (gameObject, second);
	}
}
