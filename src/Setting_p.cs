/*
 * Closes the settings panel on joystick button 1. It gives interaction back through
 * MainMenu.intance, focuses forcus_button and then hides Panel_setting.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Setting_p : MonoBehaviour
{
    public GameObject forcus_button;
    public GameObject Panel_setting;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            MainMenu.intance.SetInterac(true);
            EventSystem.current.SetSelectedGameObject(forcus_button);
            Panel_setting.SetActive(false);
        }
    }
}
