/*
 * Runs the pause menu. Escape or joystick button 7 opens the option panel and freezes time, closes
 * it, or goes back from a sub-panel. Buttons open the sound, environment, exit-confirm, help and
 * key-config panels. intro true means the menu is closed, and isCustom true means a sub-panel is
 * open. Per-panel flags let joystick button 1 act as back. The plus key or joystick button 5 shows
 * or hides the minimap camera. One second after start the player object is checked to pick which
 * conditions block the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
public class OptionMenu : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the most recently started instance.
    /// </summary>
    public static OptionMenu intance;
    public Button btn_Resume;
    public Button btn_CustomInput;
    public Button btn_CustomInput_new;
    public Button btn_Sound;
    public Button btn_backSound;
    public Button btn_Environment;
    public Button btn_backEnvironment;
    public Button btn_exit;
    public Button btn_no;
    bool isCustom;
    public GameObject Option_Panel, Sound_Panel, Environment_Panel, Exit_Panel, ui_story,
        forcusResume, forcushelp, forcusSound, forcusEviroment, forcusInput, forcusConfirm,canvas;
    public bool isshowguiInput;
    public GameObject minimapCamera;
    /// <summary>
    /// Raised only when Escape leaves a sub-panel in the branch used for players other than
    /// Player_05.
    /// </summary>
    public static event Action OnGUIToggled;
    void Start()
    {
        intance = this;
        btn_Resume.onClick.AddListener(btn_Resume_click);
        btn_CustomInput.onClick.AddListener(btn_CustomInput_click);
        btn_CustomInput_new.onClick.AddListener(btn_CustomInput_new_click);
        btn_Sound.onClick.AddListener(btn_Sound_click);
        btn_backSound.onClick.AddListener(btn_BackSound_click);
        btn_Environment.onClick.AddListener(btn_Environment_click);
        btn_backEnvironment.onClick.AddListener(btn_backEnvironment_click);
        btn_exit.onClick.AddListener(btn_Exit_click);
        btn_no.onClick.AddListener(btn_no_click);
        canvas = GameObject.Find("Canvas");
        // FindElep runs once, one second after Start. Until then isElephant is false, and Update
        // uses the branch that also checks Player.instance.isOpenShop.
        Invoke("FindElep", 1f);
    }
    void FindElep()
    {
        // Needs an object tagged Player. Only the spawned clone of Player_05 sets isElephant.
        if(GameObject.FindGameObjectWithTag("Player").name == "Player_05(Clone)")
        {
            isElephant = true;
        }
    }
    public void ActiMiniMapInterac(bool isactive)
    {
        // These are fixed child indices, children 4 and 5 of the Canvas's sixth child. Reordering
        // the hierarchy changes which objects are toggled.
        canvas.transform.GetChild(5).GetChild(4).gameObject.SetActive(isactive);
        canvas.transform.GetChild(5).GetChild(5).gameObject.SetActive(isactive);
    }
    // Update is called once per frame
    void Update()
    {
        // The two branches differ only in the shop check and in raising OnGUIToggled.
        if (isElephant)
        {
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Joystick1Button7))
            {
                // Escape is ignored while the blacksmith is crafting, the blacksmith trigger is
                // entered, or an NPC conversation is running.
                if (!Blacksmith.instance.isCreate && !TriggerBlacksmith.instance.enter && !NCPConvesation.instance.isTalking)
                {
                    if (!isCustom)
                    {
                        // When the menu is closed, opening it hides the minimap controls, shows
                        // the panel, sets timeScale to 0 so time-scaled updates stop, and focuses
                        // Resume.
                        if (intro)
                        {
                            intro = false;
                            ActiMiniMapInterac(false);
                            Option_Panel.SetActive(true);
                            Time.timeScale = 0;
                            EventSystem.current.SetSelectedGameObject(forcusResume);
                        }
                        else
                        {
                            btn_Resume_click();
                        }
                    }
                    else
                    {
                        // When a sub-panel is open, Escape returns to the main panel and hides all
                        // sub-panels. Time stays paused.
                        ActiMiniMapInterac(true);
                        Option_Panel.SetActive(true);
                        Sound_Panel.SetActive(false);
                        Environment_Panel.SetActive(false);
                        Exit_Panel.SetActive(false);
                        ui_story.SetActive(false);
                        isCustom = false;
                    }
                }
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Joystick1Button7))
            {
                if (!Player.instance.isOpenShop && !Blacksmith.instance.isCreate && !TriggerBlacksmith.instance.enter
                    && !NCPConvesation.instance.isTalking)
                {
                    if (!isCustom)
                    {
                        if (intro)
                        {
                            intro = false;
                            ActiMiniMapInterac(false);
                            Option_Panel.SetActive(true);
                            Time.timeScale = 0;
                            EventSystem.current.SetSelectedGameObject(forcusResume);
                        }
                        else
                        {
                            btn_Resume_click();
                        }
                    }
                    else
                    {
                        ActiMiniMapInterac(true);
                        Option_Panel.SetActive(true);
                        Sound_Panel.SetActive(false);
                        Environment_Panel.SetActive(false);
                        Exit_Panel.SetActive(false);
                        ui_story.SetActive(false);
                        isCustom = false;
                        if (OnGUIToggled != null)
                            OnGUIToggled();
                    }
                }
            }
        }
        // ismax starts false, so the first press calls Minimum and hides the minimap. The next
        // press calls Maximum and restores it.
        if(Input.GetKeyDown(KeyCode.Joystick1Button5) || Input.GetKeyDown(KeyCode.Equals))
        {
            if (ismax)
            {
                Maximum();
            }
            else
            {
                Minimum();
            }
            ismax = !ismax;
        }
        // The back handlers clear isCustom, so the same press then passes the resume check. For
        // example, with the sound panel open one press closes the panel and then the whole menu.
        if (Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            if (is_Environment)
            {
                btn_backEnvironment_click();
            }
            if (is_Sound)
            {
                btn_BackSound_click();
            }
            if(is_Exit)
            {
                btn_no_click();
            }
            if(!isCustom && !intro)
            {
                btn_Resume_click();
            }
        }
    }
    /// <summary>
    /// true while the menu is closed.
    /// </summary>
    private bool intro = true; 
    bool ismax;
    private bool isElephant;
    bool isUI_story;
    bool is_Environment, is_Sound,is_Exit;
    void btn_CustomInput_click()
    {
        isUI_story = true;
        isCustom = true;
        Option_Panel.SetActive(false);
        ui_story.SetActive(true);
        EventSystem.current.SetSelectedGameObject(forcushelp);
    }
    void btn_CustomInput_new_click()
    {
        // Ignored while cInput is scanning for a key. Otherwise it opens the key-config GUI
        // through cGUI and sets StaticClass.isConfig.
        if (!cInput.scanning)
        {
            isshowguiInput = true;
            Option_Panel.SetActive(false);
            isCustom = true;
            cGUI.ToggleGUI();
            StaticClass.isConfig = true;
        }
    }
    void btn_Environment_click()
    {
        is_Environment = true;
        Option_Panel.SetActive(false);
        Environment_Panel.SetActive(true);
        isCustom = true;
        EventSystem.current.SetSelectedGameObject(forcusEviroment);
    }
    void btn_Exit_click()
    {
        is_Exit = true;
        isCustom = true;
        Option_Panel.SetActive(false);
        Exit_Panel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(forcusConfirm);
    }
    void btn_Sound_click()
    {
        is_Sound = true;
        Option_Panel.SetActive(false);
        Sound_Panel.SetActive(true);
        isCustom = true;
        EventSystem.current.SetSelectedGameObject(forcusSound);
    }
    void btn_BackSound_click()
    {
        is_Sound = false;
        Option_Panel.SetActive(true);
        Sound_Panel.SetActive(false);
        isCustom = false;
        EventSystem.current.SetSelectedGameObject(forcusResume);
    }
    void btn_backEnvironment_click()
    {
        is_Environment = false;
        Option_Panel.SetActive(true);
        Environment_Panel.SetActive(false);
        isCustom = false;
        EventSystem.current.SetSelectedGameObject(forcusResume);
    }
    void btn_Resume_click()
    {
        // Clears every sub-panel flag, marks the menu closed, shows the minimap controls again and
        // sets timeScale back to 1.
        is_Exit = is_Sound = is_Environment = false;
        intro = true;
        isCustom = false;
        ActiMiniMapInterac(true);
        Option_Panel.SetActive(false);
        Time.timeScale = 1;
    }

    void btn_no_click()
    {
        is_Exit = false;
        Option_Panel.SetActive(true);
        Exit_Panel.SetActive(false);
        isCustom = false;
        EventSystem.current.SetSelectedGameObject(forcusResume);
    }
    public void Maximum()
    {
        // The Rect is in viewport fractions: it starts 80% across and 80% up, with width 0.2 and
        // height 0.3, which places the minimap in the top-right corner.
        minimapCamera.GetComponent<Camera>().rect = new Rect(0.8f, 0.8f, 0.2f, 0.3f);
    }

    public void Minimum()
    {
        // A zero-size viewport hides the minimap.
        minimapCamera.GetComponent<Camera>().rect = new Rect(0, 0, 0, 0);
    }
}
