/*
 * The back button plays CustomInput_Out on this object and CustomInput_Show on the object named
 * Option.
 */
using UnityEngine;
using UnityEngine.UI;
public class CustomInput : MonoBehaviour
{
    public Button btn_back;
    GameObject Option;
	// Use this for initialization
	void Start () {
        // Needs an object named Option with an Animation component.
        Option = GameObject.Find("Option");
        btn_back.onClick.AddListener(btn_back_click);
	}

    void btn_back_click()
    {
        this.gameObject.GetComponent<Animation>().Play("CustomInput_Out");
        Option.GetComponent<Animation>().Play("CustomInput_Show");
    }
}
