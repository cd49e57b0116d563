/*
 * Settings hub that opens sub-panels. Start stores this instance in the static intance field and
 * wires each button. Opening a sub-panel disables the six focus buttons through SetInterac, so
 * only the opened panel takes input; SoundSetting calls SetInterac(true) on this instance when it
 * closes. Closing the hub hands interaction back to MainMenu and moves controller focus to
 * forcusStart.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Click on Setting Menu (Main screen), at this screen, you have 5 options : Sound,Difficult,Environment,Graphics,Reset
/// </summary>

public class Setting_panel : MonoBehaviour
{
    public Button btn_difficuft, btn_sound, btn_environtment, btn_graphics, btn_close, btn_reset;
    public GameObject setting_panel;
    public GameObject difficult_panel;
    public GameObject sound_panel;
    public GameObject environment_panel;
    public GameObject graphics_panel;
    public GameObject reset_panel;
    /// <summary>
    /// Assigned in Start; SoundSetting reaches SetInterac through it.
    /// </summary>
    public static Setting_panel intance;
    public Text txt_title_setting, txt_difficult, txt_sound, txt_environment, txt_graphics,txt_reset;
    public GameObject forcusStart;
    public GameObject forcusDifficult;
    public GameObject forcusSound;
    public GameObject forcusEnviroment;
    public GameObject forcusGraphic;
    public GameObject focusBack;
    public GameObject forcusreset;
    //audio click
    public AudioClip click_UI;
    /// <summary>
    /// Fetched in OnEnable, so it is set before any button click once the panel is shown.
    /// </summary>
    private AudioSource audios;
    void Start()
    {
        intance = this;
        //click to Close Option
        btn_close.onClick.AddListener(btn_Close_click);
        // Each lambda captures its own panel field, so all five buttons share Click_Button.
        btn_difficuft.onClick.AddListener(() => { Click_Button(difficult_panel); });
        btn_sound.onClick.AddListener(() => { Click_Button(sound_panel); });
        btn_environtment.onClick.AddListener(() => { Click_Button(environment_panel); });
        btn_graphics.onClick.AddListener(() => { Click_Button(graphics_panel); });
        btn_reset.onClick.AddListener(() => { Click_Button(reset_panel); });
        ChangeLanguage();
        
       
    }
    public void Update()
    {
       
    }
    void OnEnable()
    {
        ChangeLanguage();
        audios = gameObject.GetComponent<AudioSource>();
       
    }
    //click to Each function in this setting screen
    void Click_Button(GameObject panel)
    {
        // Opens the chosen sub-panel and then locks the hub's buttons; SoundSetting unlocks them
        // when it closes.
        panel.SetActive(true);
        SetInterac(false);
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
    }
    //you click on option in this screen, you cant click to other button or exit(only one time).
    public void SetInterac(bool isActive)
    {
        // Each of the six objects must carry a Button component for GetComponent to find.
        forcusSound.GetComponent<Button>().interactable = isActive;
        forcusDifficult.GetComponent<Button>().interactable = isActive;
       forcusEnviroment.GetComponent<Button>().interactable = isActive;
        forcusGraphic.GetComponent<Button>().interactable = isActive;
        focusBack.GetComponent<Button>().interactable = isActive;
        forcusreset.GetComponent<Button>().interactable = isActive;
    }

    void btn_Close_click()
    {
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
        // After hiding, interaction returns to MainMenu and controller focus moves to forcusStart.
        gameObject.SetActive(false);
        MainMenu.intance.SetInterac(true);
        EventSystem.current.SetSelectedGameObject(forcusStart);
        gameObject.GetComponent<Animation>().Play("Language_Panel_Out");
    }
    public void ChangeLanguage()
    {
        txt_title_setting.text = Language.Get("Setting");
        txt_difficult.text = Language.Get("Difficult");
        txt_sound.text = Language.Get("Sound");
        txt_environment.text = Language.Get("Environment");
        txt_graphics.text = Language.Get("Graphics");
        txt_reset.text = Language.Get("Reset");
    }
}
