/*
 * Builds the whole main menu for tests in one constructor: the named labels first, then the six
 * menu buttons, the MainMenu with its panels and focus targets, then the settings buttons, the sub
 * panels and the Setting_panel wiring. Every scripted object is created inactive by Panel and
 * activated only after its fields are set, so its enable-time code sees complete references.
 * Start-up code runs later, when a test calls Engine.Step or OpenSettings. Buttons are connected
 * to their handlers in code, and the static helpers let tests build their own panels the same way.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The main-menu scene as it holds its objects: an event system, the menu with its named labels and
/// its buttons wired to its handlers, the settings panel (inactive) and the five
/// settings sub panels (inactive, each with an AudioSource; a test adds the panel's script).
/// </summary>
public class MainMenuScene
{
    /// <summary>
    /// Every menu label, button and panel is parented here.
    /// </summary>
    public readonly Transform canvas = new GameObject("Canvas").transform;
    /// <summary>
    /// Tests compare its currentSelectedGameObject to check where focus returns.
    /// </summary>
    public readonly EventSystem events = World.Make<EventSystem>("EventSystem");
    public readonly MainMenu menu;
    public readonly Setting_panel settings;
    public readonly Button play, setting, language, quit, leaderboard, credit;
    public readonly Button difficult, sound, environment, graphics, close, reset;
    public readonly GameObject difficultPanel, soundPanel, environmentPanel, graphicsPanel, resetPanel;

    public MainMenuScene()
    {
        // The labels are created before MainMenu is activated, with the names the tests later look
        // up.
        foreach (string n in new[] { "txt_btn_play", "txt_btn_setting", "txt_btn_language", "txt_btn_quitGame", "txt_btn_leaderboard" })
            World.Make<Text>(n, canvas);
        // The order of the out parameters decides which of the six identical buttons becomes which
        // field.
        Buttons(out play, out setting, out language, out quit, out leaderboard, out credit, canvas);
        menu = Build<MainMenu>("MainMenu", canvas, m =>
        {
            m.setting = Panel("Setting", canvas);
            m.setting.AddComponent<Animation>();
            m.language = Panel("Language", canvas);
            m.language.AddComponent<Animation>();
            m.play_select = World.Inactive("Play_select", canvas);
            m.Credit_GO = World.Inactive("Credit", canvas);
            // A fresh clip gives the click sound something to play, and Setting_panel later shares
            // the same clip.
            m.click_UI = new AudioClip();
            m.forcusStart = play.gameObject; m.forcusSetting = setting.gameObject; m.forcusLanguage = language.gameObject;
            m.ForcusQuitgame = quit.gameObject; m.forcusLeaderBoard = leaderboard.gameObject; m.focus_Credit = credit.gameObject;
        });
        // The listeners are attached after Build returns, because menu is only assigned at that
        // point.
        play.onClick.AddListener(menu.btn_Play_click);
        setting.onClick.AddListener(menu.btn_Setting_click);
        language.onClick.AddListener(menu.btn_Language_click);
        quit.onClick.AddListener(menu.btn_Quit_click);
        leaderboard.onClick.AddListener(menu.btn_Leaderboard_click);
        credit.onClick.AddListener(menu.btn_Credit_click);

        // The settings buttons are children of the settings panel, so they are hidden along with
        // it, while the sub panels sit on the canvas as siblings.
        Transform p = menu.setting.transform;
        Buttons(out difficult, out sound, out environment, out graphics, out close, out reset, p);
        difficultPanel = Panel("Difficult", canvas); soundPanel = Panel("Sound", canvas); environmentPanel = Panel("Environment", canvas);
        graphicsPanel = Panel("Graphics", canvas); resetPanel = Panel("Reset", canvas);
        // Panel created the settings object inactive, so Setting_panel's start-up waits until a
        // click opens it.
        settings = menu.setting.AddComponent<Setting_panel>();
        Setting_panel s = settings;
        s.btn_difficuft = difficult; s.btn_sound = sound; s.btn_environtment = environment; s.btn_graphics = graphics; s.btn_close = close; s.btn_reset = reset;
        s.forcusDifficult = difficult.gameObject; s.forcusSound = sound.gameObject; s.forcusEnviroment = environment.gameObject;
        s.forcusGraphic = graphics.gameObject; s.focusBack = close.gameObject; s.forcusreset = reset.gameObject; s.forcusStart = play.gameObject;
        s.difficult_panel = difficultPanel; s.sound_panel = soundPanel; s.environment_panel = environmentPanel;
        s.graphics_panel = graphicsPanel; s.reset_panel = resetPanel; s.setting_panel = menu.setting;
        s.txt_title_setting = Text(p); s.txt_difficult = Text(p); s.txt_sound = Text(p); s.txt_environment = Text(p); s.txt_graphics = Text(p); s.txt_reset = Text(p);
        s.click_UI = menu.click_UI;
    }

    /// <summary>Runs the menu's Start, clicks Setting, and runs the settings panel's Start.</summary>
    public MainMenuScene OpenSettings()
    {
        // The first step runs MainMenu's start-up, the click activates settings, and the second
        // step runs Setting_panel's start-up.
        Engine.Step();
        setting.Click();
        Engine.Step();
        return this;
    }

    /// <summary>Clicks a button and runs one frame (the Start of what it opened).</summary>
    public static void Open(Button b) { b.Click(); Engine.Step(); }

    /// <summary>An inactive object holding an AudioSource and T; wire sets its fields, then it is activated.</summary>
    public static T Build<T>(string name, Transform parent, Action<T> wire) where T : Component
    {
        // Panel gives the object an AudioSource and leaves it inactive, so wire runs before T's
        // Awake or OnEnable.
        GameObject go = Panel(name, parent);
        T c = go.AddComponent<T>();
        wire(c);
        go.SetActive(true);
        return c;
    }

    public static GameObject Panel(string name, Transform parent)
    {
        GameObject go = World.Inactive(name, parent);
        go.AddComponent<AudioSource>();
        return go;
    }

    public static Text Text(Transform parent) { return World.Make<Text>("txt", parent); }
    public static Button Button(Transform parent, string name = "btn") { return World.Make<Button>(name, parent); }

    static void Buttons(out Button a, out Button b, out Button c, out Button d, out Button e, out Button f, Transform parent)
    {
        // Six unnamed buttons under one parent, assigned in argument order.
        a = Button(parent); b = Button(parent); c = Button(parent); d = Button(parent); e = Button(parent); f = Button(parent);
    }
}
