/*
 * Drives the pause menu and the autosave through the simulated engine by tapping keys, clicking
 * buttons and advancing time, then checking panel visibility, Time.timeScale, the selected object
 * and the saved PlayerPrefs. Scene builds the gameplay scene, spawns player one and adds the
 * objects the menu consults before it opens. Menu wires an OptionMenu to inactive panels and to
 * buttons parented under those panels, all below one PauseUI object. Both helpers run before the
 * first Engine.Step or Run, so the components start with every field they read already set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 29 and 31: the pause menu and the autosave.</summary>
public class PauseMenuJobTests : GameTest
{
    /// <summary>The gameplay scene with its player and the objects the pause menu asks before opening.</summary>
    static Player Scene()
    {
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Player p = GameplayScene.SpawnPlayer1();
        Rig.Build<Blacksmith>("Blacksmith");
        Rig.Build<TriggerBlacksmith>("TriggerBlacksmith");
        Rig.Build<NCPConvesation>("NPC");
        World.Make<EventSystem>("EventSystem");
        return p;
    }

    /// <summary>
    /// Gives each named field its own Text, created under the component's transform, so a language
    /// component has a target for every string it writes.
    /// </summary>
    static void Texts(Component c, params string[] fields)
    {
        foreach (string f in fields) Rig.Set(c, f, World.Make<Text>(f, c.transform));
    }

    /// <summary>
    /// Every panel starts inactive, so a panel that is active in an assertion can only have been
    /// opened by the menu itself; the forcus fields point at the buttons the menu should select
    /// when each panel opens.
    /// </summary>
    static OptionMenu Menu()
    {
        var ui = new GameObject("PauseUI");
        System.Func<string, GameObject> panel = n => { GameObject g = Rig.Child(ui.transform, n); g.SetActive(false); return g; };
        System.Func<GameObject, Button> btn = p => World.Make<Button>("btn", p.transform);
        return Rig.Build<OptionMenu>("Option", o =>
        {
            o.gameObject.AddComponent<Animation>();
            o.Option_Panel = panel("Option_Panel"); o.Sound_Panel = panel("Sound"); o.Environment_Panel = panel("Environment");
            o.Exit_Panel = panel("Exit"); o.ui_story = panel("Story");
            o.btn_Resume = btn(o.Option_Panel); o.btn_CustomInput = btn(o.Option_Panel); o.btn_CustomInput_new = btn(o.Option_Panel);
            o.btn_Sound = btn(o.Option_Panel); o.btn_Environment = btn(o.Option_Panel); o.btn_exit = btn(o.Option_Panel);
            o.btn_backSound = btn(o.Sound_Panel); o.btn_backEnvironment = btn(o.Environment_Panel); o.btn_no = btn(o.Exit_Panel);
            o.forcusResume = o.btn_Resume.gameObject; o.forcusSound = o.btn_backSound.gameObject; o.forcusEviroment = o.btn_backEnvironment.gameObject;
            // forcushelp and forcusInput share one plain object, because no assertion here checks
            // which of them is selected.
            o.forcusConfirm = o.btn_no.gameObject; o.forcushelp = o.forcusInput = new GameObject("help");
            o.minimapCamera = World.Make<Camera>("minimap").gameObject;
        });
    }

    [Fact] // job 29
    public void EscapePausesAndTheMenuOpensItsPanelsAndTheRebindingScreen()
    {
        Player p = Scene();
        // Child 4 of the Canvas's child 5 is the minimap button, which the pause should hide and
        // Resume should show again.
        GameObject minimapButton = GameObject.Find("Canvas").transform.GetChild(5).GetChild(4).gameObject;
        OptionMenu m = Menu();
        Language_OptionMenu lang = Rig.Build<Language_OptionMenu>("lang", l => Texts(l, "txt_option", "txt_resume", "txt_unlocks", "txt_input", "txt_sound", "txt_environment", "txt_exit"));
        CustomInput ci = Rig.Build<CustomInput>("CustomInput", c => { c.gameObject.AddComponent<Animation>(); c.btn_back = World.Make<Button>("back", c.transform); });
        // Running 1.1 seconds before the first check gives the language component time to fill its
        // texts.
        Engine.Run(1.1f);
        Assert.Equal(Language.Get("Resume"), lang.txt_resume.text);

        World.Tap(KeyCode.Escape);
        // Escape opens the menu, stops time and hides the minimap button; focus then goes to the
        // Resume button.
        Assert.True(m.Option_Panel.activeSelf && Time.timeScale == 0 && !minimapButton.activeSelf);
        Assert.Same(m.forcusResume, EventSystem.current.currentSelectedGameObject);
        // Each sub panel replaces the menu; its back button, or Escape, returns to the menu, still paused.
        m.btn_Sound.Click();
        Assert.True(m.Sound_Panel.activeSelf && !m.Option_Panel.activeSelf);
        m.btn_backSound.Click();
        m.btn_exit.Click();
        Assert.True(m.Exit_Panel.activeSelf && !m.Option_Panel.activeSelf);
        m.btn_no.Click();
        m.btn_Environment.Click();
        World.Tap(KeyCode.Escape);
        Assert.True(m.Option_Panel.activeSelf && !m.Environment_Panel.activeSelf && !m.Exit_Panel.activeSelf && !m.Sound_Panel.activeSelf);
        // The new rebinding button hands over to the custom input GUI, setting
        // StaticClass.isConfig and hiding the menu. The first Escape returns to the paused menu
        // and the second resumes play.
        m.btn_CustomInput_new.Click();
        Assert.True(cGUI.showingGUI && StaticClass.isConfig && !m.Option_Panel.activeSelf);
        World.Tap(KeyCode.Escape);
        Assert.True(m.Option_Panel.activeSelf && Time.timeScale == 0);
        World.Tap(KeyCode.Escape);
        Assert.True(!m.Option_Panel.activeSelf && Time.timeScale == 1);
        World.Tap(KeyCode.JoystickButton1); // back in play: no panel left by Escape reopens the menu
        Assert.False(m.Option_Panel.activeSelf);
        World.Tap(KeyCode.Escape);
        m.btn_Resume.Click();
        Assert.True(minimapButton.activeSelf && Time.timeScale == 1);

        Camera minimap = m.minimapCamera.GetComponent<Camera>();
        // Equals toggles the minimap viewport: the first tap collapses it to an empty rect, and
        // the second restores it at 0.8, 0.8 with a size of 0.2 by 0.3.
        World.Tap(KeyCode.Equals);
        Assert.Equal(new Rect(0, 0, 0, 0), minimap.rect);
        World.Tap(KeyCode.Equals);
        Assert.Equal(new Rect(0.8f, 0.8f, 0.2f, 0.3f), minimap.rect);

        // The menu stays shut while the shop is open or a character talks.
        p.isOpenShop = true;
        World.Tap(KeyCode.Escape);
        p.isOpenShop = false;
        NCPConvesation.instance.isTalking = true;
        World.Tap(KeyCode.Escape);
        // Neither Escape opened the menu, the first pressed with the shop open and the second
        // while the character was talking.
        Assert.False(m.Option_Panel.activeSelf);

        // The rebinding screen's back button plays its own exit animation and the menu's show
        // animation, each exactly once.
        ci.btn_back.Click();
        Assert.Equal(new[] { "CustomInput_Out" }, ci.GetComponent<Animation>().Played);
        Assert.Equal(new[] { "CustomInput_Show" }, m.GetComponent<Animation>().Played);
    }

    [Fact] // job 31
    public void ProgressIsSavedEvery200SecondsOnQuitAndOnExitToTheMenu()
    {
        Player p = Scene();
        // Stamina gets a 100-point slider so its value can be saved and range-checked below.
        Stamina st = Rig.Build<Stamina>("stamina", x => { x.slider = World.Make<Slider>("slider"); x.slider.maxValue = 100; });
        Rig.Build<SaveGame>("save");
        ConfirmExitGame exit = Rig.Build<ConfirmExitGame>("confirm", c => { c.btn_yes = World.Make<Button>("yes", c.transform); Texts(c, "txt_title", "txt_yes", "txt_no", "txt_note"); });
        Engine.Step();
        p.transform.position = new Vector3(3, 0, 4);
        p.health = 321;
        p.grenadeCount = 1;
        StaticClass.totalBulletToSave = 55;
        // At 199 s the 200-second autosave hasn't fired yet, so the saved health still differs
        // from 321.
        Engine.Run(199, 0.1f);
        Assert.NotEqual(321, PlayerPrefs.GetInt("P_I_Health"));
        Engine.Run(1.1f, 0.1f);
        // The save writes health, grenades, bullets, the whole stamina value and the level as
        // ints, and the position's X and Z as floats.
        Assert.Equal(new[] { 321, 1, 55, (int)st.slider.value, 1 },
            new[] { "P_I_Health", "P_I_Grenade", "P_I_MainCurrentBullet", "P_I_Stamina", "P_I_Level" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.InRange(st.slider.value, 50, 70);
        Assert.Equal(new[] { 3f, 4f }, new[] { PlayerPrefs.GetFloat("P_F_PosX"), PlayerPrefs.GetFloat("P_F_PosZ") });

        p.health = 400;
        // Quitting saves immediately; so does confirming the exit, which then requests scene "1"
        // on the next step.
        Application.Quit();
        Assert.Equal(400, PlayerPrefs.GetInt("P_I_Health"));
        p.health = 500;
        exit.btn_yes.Click();
        Assert.Equal(500, PlayerPrefs.GetInt("P_I_Health"));
        Engine.Step();
        Assert.Equal("1", Engine.RequestedScenes.Single());
    }
}
