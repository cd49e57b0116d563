/*
 * Draws the tip texture as a 300-pixel square at the screen's right edge, 235 pixels down. H or
 * joystick button 6 toggles it, and it starts visible.
 */
using UnityEngine;

public class ShowTip : MonoBehaviour
{
	public Texture2D tip;
	bool show = true;


	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.H) || Input.GetKeyDown(KeyCode.JoystickButton6))
        {
            if(show)
            {
			show = false;
		} else {
			show = true;
		}
        
		}

	}

	void OnGUI()
	{
		if(show){
            GUI.DrawTexture(new Rect(Screen.width - 300, 235, 300, 300), tip);

        }
	}
}
