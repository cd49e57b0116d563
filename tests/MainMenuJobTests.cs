/*
 * Exercises the first-run setup, the intro and splash, the main menu with its settings panel, and
 * the solo and coop character pickers. The helpers build each piece inactive, wire its fields and
 * then activate it, and Engine.Step runs its start-up code. The tests then click buttons, tap keys
 * or toggle panels and check PlayerPrefs, StaticClass fields, enabled cameras, interactable flags,
 * the selected object and the requested scenes. The pickers are reopened by deactivating and
 * reactivating their object, which makes their enable-time code read the saved level again and
 * reset the companion flag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1-5: first run, intro and main menu, solo and coop selection, settings menu.</summary>
public class MainMenuJobTests : GameTest
{
    /// <summary>
    /// All three start-up components are attached while the object is inactive, so they are all
    /// present when it activates, and one frame runs their start-up together; tests call this again
    /// after changing PlayerPrefs to repeat the start-up.
    /// </summary>
    static void StartUp()
    {
        GameObject go = World.Inactive("GameManager");
        go.AddComponent<Initialization>();
        go.AddComponent<InitializePlayerPrefs>();
        go.AddComponent<StaticEnvironment>();
        go.SetActive(true);
        Engine.Step();
    }

    [Fact] // job 1
    public void FirstRunWritesProgressKeysOptionDefaultsAndEnemyCap()
    {
        StartUp();
        string[] keys = { "P_S_Player1", "P_S_Player2", "P_S_SMG1", "P_S_Pistol1", "P_S_Knife1", "P_S_SMG2", "P_S_Pistol2", "P_S_Knife2", "P_S_ListBought" };
        // ListBought joins the three default item ids, each followed by a dot, in the order 301,
        // 201, 101.
        Assert.Equal(new[] { "Player_01", "Player_03", "101", "201", "301", "101", "201", "301", "301.201.101." }, keys.Select(k => PlayerPrefs.GetString(k)));
        // GetInt is called with a default of 99, so a key that was never written would show up as
        // 99 and fail the check.
        Assert.Equal(new[] { 1, 1, 0, 0, -1, 10, 2 }, new[] { "P_I_FirstPlay", "P_I_Level", "P_I_Money", "P_I_Exp", "P_Story_Player", "P_I_Health", "p_difficultCurrent" }.Select(k => PlayerPrefs.GetInt(k, 99)));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("p_volumeMusic"));
        Assert.Equal(0.5f, StaticClass.volume_sound_effect_current);
        Assert.Equal(1, StaticClass.level_current);
        // Difficulty defaults to 2, which maps to an enemy cap of 14.
        Assert.Equal(14, StaticClass.maxCurrentEnemy);
    }

    [Fact] // job 1: saved options and progress are never overwritten; difficulty 1 -> 10, 3 -> 18, else 14
    public void SavedValuesAreKeptAndDifficultyMapsToEnemyCap()
    {
        // These values are saved before start-up, so start-up must keep them rather than write its
        // defaults.
        PlayerPrefs.SetInt("p_difficultCurrent", 3);
        PlayerPrefs.SetFloat("p_volumeEffect", 0.3f);
        PlayerPrefs.SetInt("p_dayOption", 0);
        PlayerPrefs.SetInt("p_Level", 4);
        StartUp();
        Assert.Equal(3, PlayerPrefs.GetInt("p_difficultCurrent"));
        Assert.Equal(0.3f, StaticClass.volume_sound_effect_current);
        Assert.Equal(4, StaticClass.level_current);
        Assert.Equal(18, StaticClass.maxCurrentEnemy);
        // A saved day option of 0 gives night.
        Assert.False(StaticEnvironment.isDay);

        PlayerPrefs.SetInt("P_I_Level", 6);
        PlayerPrefs.SetInt("P_I_Money", 500);
        // Each pair is a difficulty and its expected cap; both 2 and the out-of-range 4 give 14.
        foreach (int[] c in new[] { new[] { 1, 10 }, new[] { 2, 14 }, new[] { 4, 14 } })
        {
            PlayerPrefs.SetInt("p_difficultCurrent", c[0]);
            StartUp();
            Assert.Equal(c[1], StaticClass.maxCurrentEnemy);
        }
        // Running start-up several times leaves the saved progress unchanged.
        Assert.Equal(6, PlayerPrefs.GetInt("P_I_Level"));
        Assert.Equal(500, PlayerPrefs.GetInt("P_I_Money"));
    }

    /// <summary>
    /// The menu camera starts disabled and the intro camera enabled, and listCam holds them in that
    /// order; the intro is expected to swap them.
    /// </summary>
    static Camera[] Intro()
    {
        Camera menuCam = World.Make<Camera>("MenuCamera"), introCam = World.Make<Camera>("IntroCamera");
        menuCam.enabled = false;
        MainMenuScene.Build<SwitchCamera>("Cameras", null, s => s.listCam = new[] { menuCam, introCam });
        MainMenuScene.Build<CameraBegin>("Intro", null, c => { });
        return new[] { menuCam, introCam };
    }

    [Fact] // job 2
    public void IntroPlaysUntilSpaceAndSplashLoadsTheMenu()
    {
        Camera[] cams = Intro();
        // One second of play without input must leave the intro camera on.
        Engine.Run(1f);
        Assert.True(cams[1].enabled);
        World.Tap(KeyCode.Space);
        Assert.True(cams[0].enabled);
        Assert.False(cams[1].enabled);
        Assert.Null(GameObject.Find("Intro"));
        // Skipping saves p_BenginScene as 1, the flag that the saved-skip test depends on.
        Assert.Equal(1, PlayerPrefs.GetInt("p_BenginScene"));

        MainMenuScene.Build<AutoLoadScene>("Splash", null, a => { });
        // Running 5.9 s and then 0.2 s places the splash delay at about 6 s: before it no scene is
        // requested, after it exactly one, MainMenu.
        Engine.Run(5.9f);
        Assert.Empty(Engine.RequestedScenes);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Engine.RequestedScenes.Single());
    }

    [Fact] // job 2
    public void MainMenuTranslatesLabelsOpensPanelsLocksButtonsAndLeaves()
    {
        // The click sound's volume is expected to come from this saved effect volume.
        PlayerPrefs.SetFloat("p_volumeEffect", 0.4f);
        var s = new MainMenuScene();
        // Setting_p is added to the settings panel so the joystick back button has a panel to
        // close and a button to return focus to.
        var back = s.menu.setting.AddComponent<Setting_p>();
        back.Panel_setting = s.menu.setting;
        back.forcus_button = s.setting.gameObject;
        // One frame runs MainMenu's start-up, which fills the labels in the current language.
        Engine.Step();
        Assert.Equal(Language.Get("Start"), GameObject.Find("txt_btn_play").GetComponent<Text>().text);
        Assert.Equal(Language.Get("Quit Game"), GameObject.Find("txt_btn_quitGame").GetComponent<Text>().text);
        s.play.Click();
        Assert.True(s.menu.play_select.activeSelf);
        // Opening settings closes play select and disables the other menu buttons, so navigation
        // stays inside the panel.
        s.setting.Click();
        Assert.True(s.menu.setting.activeSelf && s.menu.isSetting);
        Assert.False(s.menu.play_select.activeSelf);
        Assert.False(s.play.interactable || s.quit.interactable || s.credit.interactable);
        Assert.Equal(0.4f, s.menu.GetComponent<AudioSource>().Played.Last().Value);
        // JoystickButton1 works as back: the panel closes, the buttons become interactable again
        // and focus returns to the settings button.
        World.Tap(KeyCode.JoystickButton1);
        Assert.False(s.menu.setting.activeSelf);
        Assert.True(s.play.interactable && s.leaderboard.interactable);
        Assert.Same(s.setting.gameObject, s.events.currentSelectedGameObject);
        s.leaderboard.Click();
        Assert.Equal("LeaderBoard", Engine.RequestedScenes.Single());
        s.quit.Click();
        Assert.True(Engine.QuitRequested);
    }

    [Fact] // job 2: a saved skip skips the intro on the first frame, without Space
    public void SavedIntroSkipSkipsAtOnce()
    {
        // With the skip flag already saved, one frame is enough to swap the cameras.
        PlayerPrefs.SetInt("p_BenginScene", 1);
        Camera[] cams = Intro();
        Engine.Step();
        Assert.True(cams[0].enabled);
        Assert.False(cams[1].enabled);
    }

    /// <summary>Five character slots (buttons wired to btn_select_character) each holding the given marks.</summary>
    static Button[] Slots(Transform parent, int marks, System.Action<string> select)
    {
        var slots = new Button[5];
        for (int i = 0; i < 5; i++)
        {
            slots[i] = MainMenuScene.Button(parent, "Slot" + i);
            // Each mark is a child Text of its slot, and Marks reads the child at the mark index.
            for (int m = 0; m < marks; m++) World.Make<Text>("Mark" + m, slots[i].transform);
            // The id is captured once per loop pass, so slot i selects Player_0(i+1); for example,
            // slot 3 selects Player_04.
            string id = "Player_0" + (i + 1);
            slots[i].onClick.AddListener(() => select(id));
        }
        return slots;
    }

    static Play_select_panel Solo(out Button[] slots)
    {
        GameObject go = MainMenuScene.Panel("Play_select", null);
        World.Make<Text>("Title", go.transform);
        // Characters is a plain GameObject, reparented without keeping its world position.
        Transform chars = new GameObject("Characters").transform;
        chars.SetParent(go.transform, false);
        var p = go.AddComponent<Play_select_panel>();
        slots = Slots(chars, 1, p.btn_select_character);
        // Slots 3 and 4 are also the elephant and shark buttons, the ones locked by level.
        p.btn_elephant = slots[3]; p.btn_shark = slots[4];
        p.toggle = World.Make<Toggle>("Companion", go.transform);
        p.txt_solo = MainMenuScene.Text(go.transform); p.txt_localcoop = MainMenuScene.Text(go.transform);
        // Both sub panels start inactive, and btn_one_player_click is expected to show the
        // one-player panel.
        p.oneplayer_panel = World.Inactive("OnePlayer"); p.twoplayer_panel = World.Inactive("TwoPlayer");
        p.oneplayer_panel.AddComponent<LanguageOnePlayer>().txt_play = MainMenuScene.Text(p.oneplayer_panel.transform);
        go.SetActive(true);
        return p;
    }

    static Play_select_two_player Coop(out Button[] slots)
    {
        GameObject go = MainMenuScene.Panel("TwoPlayer", null);
        var p = go.AddComponent<Play_select_two_player>();
        slots = Slots(go.transform, 2, p.btn_select_character);
        // Each player button gets a Label and a Mark, which makes the two buttons children 5 and 6
        // of the panel after the five slots; child 1 of each is its mark.
        for (int i = 1; i <= 2; i++)
        {
            Transform b = MainMenuScene.Button(go.transform, "Player" + i).transform;
            World.Make<Text>("Label", b); World.Make<Text>("Mark", b);
        }
        p.btn_elephant = slots[3]; p.btn_shark = slots[4];
        p.toggle = World.Make<Toggle>("Companion", go.transform);
        p.txt_play = MainMenuScene.Text(go.transform); p.txt_player1 = MainMenuScene.Text(go.transform); p.txt_player2 = MainMenuScene.Text(go.transform);
        go.SetActive(true);
        return p;
    }

    /// <summary>
    /// Returns, in slot order, whether the mark child at the given index is active.
    /// </summary>
    static bool[] Marks(Button[] slots, int mark) { return slots.Select(b => b.transform.GetChild(mark).gameObject.activeSelf).ToArray(); }

    [Fact] // job 3
    public void SoloPlaySavesTheChosenCharacterAndLoadsGameplay()
    {
        PlayerPrefs.SetInt("P_I_Level", 6);
        // is2Player starts true, so solo play has to clear it.
        StaticClass.is2Player = true;
        Button[] slots;
        Play_select_panel p = Solo(out slots);
        Assert.Equal(Language.Get("Solo"), p.txt_solo.text);
        p.btn_one_player_click();
        Assert.True(p.oneplayer_panel.activeSelf);
        Assert.Equal(Language.Get("Play"), p.oneplayer_panel.GetComponent<LanguageOnePlayer>().txt_play.text);
        // Shark and then elephant are clicked, and only the last choice, slot 3, stays marked; it
        // is later saved as Player_04.
        slots[4].Click();
        slots[3].Click();
        Assert.Equal(new[] { false, false, false, true, false }, Marks(slots, 0));
        p.toggle.isOn = true;
        Assert.True(StaticClass.isCompanion);
        // Reopening turns the companion off again even though the toggle was switched on.
        p.gameObject.SetActive(false); p.gameObject.SetActive(true); // reopened: the toggle shows the reset companion
        Assert.False(p.toggle.isOn);
        p.toggle.isOn = true;
        // Play saves the choice, and the load of scene 2 is expected after the next frame.
        p.btn_Play_click();
        Engine.Step();
        Assert.Equal("Player_04", PlayerPrefs.GetString("P_S_Player1"));
        Assert.False(StaticClass.is2Player);
        Assert.Equal("2", Engine.RequestedScenes.Single());
    }

    [Fact] // job 4
    public void CoopPlaySavesBothPicksAndLoadsGameplay()
    {
        PlayerPrefs.SetInt("P_I_Level", 3);
        Button[] slots;
        Play_select_two_player p = Coop(out slots);
        // txt_player2 holds the translated word for Player followed by 2.
        Assert.Equal(Language.Get("Player") + "2", p.txt_player2.text);
        slots[1].Click();
        // Slot 1 goes to player one, and then Player02_click moves the highlight to player two's
        // button (child 6) and away from player one's (child 5).
        p.Player02_click();
        Assert.True(p.transform.GetChild(6).GetChild(1).gameObject.activeSelf);
        Assert.False(p.transform.GetChild(5).GetChild(1).gameObject.activeSelf);
        slots[4].Click();
        slots[2].Click();
        // Player two's shark pick is locked at level 3 and leaves nothing marked, so slot 2 is
        // theirs; mark 1 shows player one's pick and mark 0 shows player two's, and they are saved
        // as Player_02 and Player_03.
        Assert.Equal(new[] { false, true, false, false, false }, Marks(slots, 1));
        Assert.Equal(new[] { false, false, true, false, false }, Marks(slots, 0));
        p.toggle.isOn = true; // reopened: highlight, toggle and flag agree
        p.gameObject.SetActive(false); p.gameObject.SetActive(true);
        // After reopening, player one's highlight is back on, player two's is off, and the toggle
        // matches the companion flag.
        Assert.Equal(new[] { true, false, StaticClass.isCompanion }, new[] { p.transform.GetChild(5).GetChild(1).gameObject.activeSelf, p.transform.GetChild(6).GetChild(1).gameObject.activeSelf, p.toggle.isOn });
        p.SelectCharacter();
        Engine.Step();
        Assert.Equal("Player_02", PlayerPrefs.GetString("P_S_Player1"));
        Assert.Equal("Player_03", PlayerPrefs.GetString("P_S_Player2"));
        Assert.True(StaticClass.is2Player);
        Assert.Equal("2", Engine.RequestedScenes.Single());
    }

    [Fact] // jobs 3, 4: elephant at level 5, shark at 7, companion at 3; companion off on each opening
    public void UnlocksFollowTheLevelOnEachOpening()
    {
        Button[] solo, coop;
        Play_select_panel p1 = Solo(out solo);
        Play_select_two_player p2 = Coop(out coop);
        // Levels 2 to 7 cross each threshold: companion at 3, elephant at 5, shark at 7.
        foreach (int level in new[] { 2, 3, 4, 5, 6, 7 })
        {
            PlayerPrefs.SetInt("P_I_Level", level);
            foreach (var pair in new[] { new { go = p1.gameObject, s = solo, t = p1.toggle }, new { go = p2.gameObject, s = coop, t = p2.toggle } })
            {
                // The flag is set to true before each reopening, which shows that the enable-time
                // code clears it.
                StaticClass.isCompanion = true;
                pair.go.SetActive(false);
                pair.go.SetActive(true);
                Assert.Equal(new[] { level >= 5, level >= 7, level >= 3 }, new[] { pair.s[3].interactable, pair.s[4].interactable, pair.t.interactable });
                Assert.False(StaticClass.isCompanion);
            }
        }
    }

    [Fact] // job 5
    public void SettingsButtonsOpenSubPanelsLockAndCloseUnlocks()
    {
        var s = new MainMenuScene();
        BackSetting back = s.soundPanel.AddComponent<BackSetting>();
        back.panel = s.soundPanel;
        back.forcusSetting = s.sound.gameObject;
        back.btn_close_panel = MainMenuScene.Button(s.soundPanel.transform);
        // Runs the menu's start-up, opens settings and runs the panel's start-up, so the labels
        // are translated before they are read.
        s.OpenSettings();
        Assert.Equal(Language.Get("Sound"), s.settings.txt_sound.text);
        MainMenuScene.Open(s.sound);
        Assert.True(s.soundPanel.activeSelf);
        // While a sub panel is open the other settings buttons are disabled, so clicking difficult
        // must not open its panel.
        Assert.False(s.difficult.interactable || s.close.interactable || s.reset.interactable);
        s.difficult.Click();
        Assert.False(s.difficultPanel.activeSelf);
        back.btn_close_panel.Click();
        Assert.False(s.soundPanel.activeSelf);
        Assert.True(s.difficult.interactable && s.close.interactable);
        Assert.Same(s.sound.gameObject, s.events.currentSelectedGameObject);
        // Close hides the settings panel, makes the main setting button interactable again and
        // moves focus back to play.
        s.close.Click();
        Assert.False(s.menu.setting.activeSelf);
        Assert.True(s.setting.interactable);
        Assert.Same(s.play.gameObject, s.events.currentSelectedGameObject);
    }
}
