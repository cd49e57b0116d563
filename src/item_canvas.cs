/*
 * While StaticClass.isStory is set, activates this object's first child every frame.
 */
using UnityEngine;

public class item_canvas : MonoBehaviour {
	void Update(){
		if (StaticClass.isStory) {
			this.gameObject.transform.GetChild (0).gameObject.SetActive (true);
		}
	}
}
