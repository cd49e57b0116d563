using UnityEngine;

public class item_show : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// This is hooked to an OK button and only hides this panel.
	/// </summary>
	public void Btn_Ok_Click ()
    {
		gameObject.SetActive (false);
	}
}
