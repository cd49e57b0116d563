/*
 * Turns the first child of this object's parent on while this sprite is seen by any camera, and
 * off once no camera sees it.
 */
using UnityEngine;

[RequireComponent (typeof(SpriteRenderer))]
public class BecameVisible : MonoBehaviour {
	
    // indicate game object which locate in main world
    private GameObject mainGameObject;
	void Awake()
    {
		mainGameObject = gameObject.transform.parent.GetChild (0).gameObject;
	}

   void OnBecameInvisible()
    {
        mainGameObject.SetActive(false);
	}	

    void OnBecameVisible()
    {
        mainGameObject.SetActive(true);
    }
}
