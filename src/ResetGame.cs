/*
 * Confirmation dialog for wiping saved data, with labels refreshed from Language each time it is
 * enabled. Yes deletes all PlayerPrefs and reloads scene 0. No, or joystick button 1, only closes
 * the dialog. Both paths make the settings panel interactive again, move UI focus to forcusResest
 * and hide this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetGame : MonoBehaviour
{
    public Text txt_contentReset;
    public Text txt_title_reset;
    public Text txt_yes;
    public Text txt_no;
    public Button btn_yes;
    public Button btn_no;
    public GameObject forcusResest;
    public static ResetGame intance;
    void Start()
    {
        // The static handle is assigned only when Start runs, so it stays null until the dialog is
        // first activated.
        intance = this;
        btn_yes.onClick.AddListener(btn_yes_click);
        btn_no.onClick.AddListener(btn_no_click);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            btn_no_click();
        }
    }

    void OnEnable()
    {
        ChangeLanguage();
    }
    void btn_yes_click()
    {
        PlayerPrefs.DeleteAll();
        Setting_panel.intance.SetInterac(true);
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(forcusResest);
        this.gameObject.SetActive(false);
        Application.LoadLevel(0);
    }
    void btn_no_click()
    {
        Setting_panel.intance.SetInterac(true);
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(forcusResest);
        this.gameObject.SetActive(false);
    }
    public void ChangeLanguage()
    {
        txt_contentReset.text = Language.Get("ContentReset");
        txt_title_reset.text = Language.Get("Reset");
        txt_yes.text = Language.Get("Yes");
        txt_no.text = Language.Get("No");
    }
}
