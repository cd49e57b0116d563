/*
 * Ends the intro by switching SwitchCamera to index 0 and deactivating itself; while the saved
 * p_BenginScene flag is 0 the player must press Space, after that it happens on the first frame.
 */
using UnityEngine;

public class CameraBegin: MonoBehaviour {
	bool isBegin=false;

	int p_begin;
	bool isFisrt=false;
	void Awake(){
		if (!PlayerPrefs.HasKey ("p_BenginScene")) {
			PlayerPrefs.SetInt("p_BenginScene", 0);
		} else {
			p_begin= PlayerPrefs.GetInt("p_BenginScene");
		}
	}
	void Update () {
		if (p_begin == 0) {
			if (Input.GetKeyDown (KeyCode.Space)) {
				SkipBegin ();
			}
		} else {
			if(!isFisrt){
				isFisrt=true;
				SkipBegin();
			}
		}
	}

	public void SkipBegin(){
		SwitchCamera.Instance.Switch (0);
		gameObject.SetActive (false);
		PlayerPrefs.SetInt("p_BenginScene",1);
	}
}
