/*
 * Tests each settings sub panel of the main menu along with its pause-menu version. Each main-menu
 * test adds the panel's script to the sub panel the scene already holds, wires its labels, buttons
 * and sliders with the short helpers, then opens settings and the sub panel so the start-up code
 * runs in order. The pause-menu panels are built on their own with Build and a single Engine.Step.
 * The assertions read back PlayerPrefs keys, StaticClass and StaticEnvironment fields, the active
 * terrain, the quality level and the translated labels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 6-10: the settings sub panels (difficulty, sound, environment, graphics, reset) and their pause-menu twins.</summary>
public class OptionJobTests : GameTest
{
    static Text T(GameObject p) { return MainMenuScene.Text(p.transform); }
    static Button B(GameObject p) { return MainMenuScene.Button(p.transform); }
    static Slider S(GameObject p, float max = 1f)
    {
        Slider s = World.Make<Slider>("slider", p.transform);
        s.maxValue = max;
        // A max above 1 makes the slider whole-numbered, so the day slider steps through 0, 1 and
        // 2; a max of 1 leaves a continuous 0..1 slider.
        s.wholeNumbers = max > 1f;
        return s;
    }

    static DifficultSetting Difficulty(MainMenuScene s)
    {
        GameObject p = s.difficultPanel;
        var d = p.AddComponent<DifficultSetting>();
        d.btn_decrease = B(p); d.btn_increase = B(p); d.btn_close_panel = B(p);
        d.txt_difficult_current = T(p); d.txt_title = T(p);
        // Both focus fields point at the difficulty button, so closing the panel returns focus
        // there.
        d.forcusSetting = d.forcus_button = s.difficult.gameObject;
        // Opening settings and then the sub panel runs the panel's start-up, which reads the saved
        // difficulty.
        s.OpenSettings();
        MainMenuScene.Open(s.difficult);
        return d;
    }

    [Fact] // job 6
    public void DifficultyFollowsTheEnemyCapAndIsSavedByClose()
    {
        PlayerPrefs.SetInt("p_difficultCurrent", 2);
        var s = new MainMenuScene();
        DifficultSetting d = Difficulty(s);
        Assert.Equal(Language.Get("Normal"), d.txt_difficult_current.text);
        // One step up from Normal (2) gives Hard: the enemy cap follows at once (18), but the
        // saved value stays 2 until the close button is used.
        d.btn_increase.Click();
        Assert.Equal(Language.Get("Hard"), d.txt_difficult_current.text);
        Assert.Equal(18, StaticClass.maxCurrentEnemy);
        Assert.Equal(2, PlayerPrefs.GetInt("p_difficultCurrent"));
        d.btn_close_panel.Click();
        Assert.Equal(3, PlayerPrefs.GetInt("p_difficultCurrent"));
        Assert.False(s.difficultPanel.activeSelf);
        Assert.True(s.difficult.interactable);
        Assert.Same(s.difficult.gameObject, s.events.currentSelectedGameObject);
    }

    [Fact] // job 6: clamped to 1..3 (from 2, up up down and down down up give 2 again); the joystick back saves nothing; reopening re-reads the saved value
    public void DifficultyIsClampedAndOnlyTheCloseButtonSaves()
    {
        PlayerPrefs.SetInt("p_difficultCurrent", 2);
        var s = new MainMenuScene();
        DifficultSetting d = Difficulty(s);
        // From 2, '++-' reaches the cap of 3, so the second + does nothing and - returns to 2;
        // '--+' reaches the floor of 1 and climbs back to 2, so ending on Normal both times shows
        // the clamp.
        foreach (string clicks in new[] { "++-", "--+" })
        {
            foreach (char c in clicks) (c == '+' ? d.btn_increase : d.btn_decrease).Click();
            Assert.Equal(Language.Get("Normal"), d.txt_difficult_current.text);
        }
        d.btn_decrease.Click();
        Assert.Equal(Language.Get("Easy"), d.txt_difficult_current.text);
        Assert.Equal(10, StaticClass.maxCurrentEnemy);
        // The joystick back closes the panel and keeps 2 saved, even though Easy (cap 10) was
        // showing.
        World.Tap(KeyCode.JoystickButton1);
        Assert.False(s.difficultPanel.activeSelf);
        Assert.True(s.difficult.interactable);
        Assert.Equal(2, PlayerPrefs.GetInt("p_difficultCurrent"));
        // Reopening reads 2 again, so the label goes back to Normal and the cap to 14.
        MainMenuScene.Open(s.difficult);
        Assert.Equal(Language.Get("Normal"), d.txt_difficult_current.text);
        Assert.Equal(14, StaticClass.maxCurrentEnemy);
    }

    [Fact] // job 7
    public void VolumeSlidersStoreShowAndApplyTheVolume()
    {
        PlayerPrefs.SetFloat("p_volumeMusic", 0.3f);
        PlayerPrefs.SetFloat("p_volumeEffect", 0.5f);
        var s = new MainMenuScene();
        GameObject p = s.soundPanel;
        var v = p.AddComponent<SoundSetting>();
        v.sliderMusic = S(p); v.sliderEffect = S(p);
        v.txt_title_setting_sound = T(p); v.txt_music_setting = T(p); v.txt_effect_setting = T(p); v.txt_music_value = T(p); v.txt_effect_value = T(p);
        // The music volume is expected on MusicBackground's AudioSource, and the bullet clip is
        // what the Alpha9 tap below is expected to play at the effect volume.
        AudioSource music = MainMenuScene.Build<MusicBackground>("Music", null, m => { }).GetComponent<AudioSource>();
        MainMenuScene.Build<soundAndEffect>("Effects", null, e => e.clip_bullet = new AudioClip());
        s.OpenSettings();
        MainMenuScene.Open(s.sound);
        // The labels show the volume times ten as a whole number: 0.3 gives 3 and 0.5 gives 5, and
        // later 0.8 gives 8 and 1 gives 10.
        Assert.Equal(new[] { "3", "5" }, new[] { v.txt_music_value.text, v.txt_effect_value.text });
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(0.5f, StaticClass.volume_sound_effect_current);
        v.sliderMusic.value = 0.8f;
        v.sliderEffect.value = 1f;
        // The tap plays the bullet sound, whose play-at-point volume has to be the new 1.
        World.Tap(KeyCode.Alpha9);
        Assert.Equal(new[] { "8", "10" }, new[] { v.txt_music_value.text, v.txt_effect_value.text });
        Assert.Equal(0.8f, music.volume);
        Assert.Equal(1f, PlayerPrefs.GetFloat("p_volumeEffect"));
        Assert.Equal(1f, AudioSource.PlayedAtPoint.Last().Value);
    }

    [Fact] // job 7: the start-screen and pause-menu panels restore the saved volumes and store changes under the same keys
    public void OtherSoundPanelsRestoreAndStoreTheSameKeys()
    {
        PlayerPrefs.SetFloat("p_volumeMusic", 0.3f);
        PlayerPrefs.SetFloat("p_volumeEffect", 0.6f);
        StaticSound st = MainMenuScene.Build<StaticSound>("StartSound", null, x =>
        {
            // StaticSound gets only sliders and title labels, with no value labels.
            x.sliderMusic = S(x.gameObject); x.sliderEffect = S(x.gameObject);
            x.txt_title_setting_sound = T(x.gameObject); x.txt_music_setting = T(x.gameObject); x.txt_effect_setting = T(x.gameObject);
        });
        SoundOption so = MainMenuScene.Build<SoundOption>("PauseSound", null, x =>
        {
            x.sliderMusic = S(x.gameObject); x.sliderEffect = S(x.gameObject);
            x.txt_title_setting_sound = T(x.gameObject); x.txt_music_setting = T(x.gameObject); x.txt_effect_setting = T(x.gameObject);
            x.txt_music_value = T(x.gameObject); x.txt_effect_value = T(x.gameObject);
        });
        // One step runs both start-ups, which have to load the saved 0.3 and 0.6 into their
        // sliders.
        Engine.Step();
        Assert.Equal(new[] { 0.3f, 0.6f, 0.3f, 0.6f }, new[] { st.sliderMusic.value, st.sliderEffect.value, so.sliderMusic.value, so.sliderEffect.value });
        Assert.Equal("6", so.txt_effect_value.text);
        // A slider change is saved at once, without any close button, and the effect change also
        // updates StaticClass.
        st.sliderMusic.value = 0.9f;
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("p_volumeMusic"));
        so.sliderEffect.value = 0.2f;
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("p_volumeEffect"));
        Assert.Equal(0.2f, StaticClass.volume_sound_effect_current);
    }

    static C Environment<C>(GameObject p, C e) where C : Component
    {
        // dynamic lets one helper wire the same-named fields on both EnvironmentSetting and
        // EnvironmentOption; a wrong field name fails only at run time.
        dynamic d = e;
        // The day slider runs from 0 to 2 in whole steps, matching the saved day option.
        d.densitySlider = S(p); d.daySlider = S(p, 2f); d.toggleRain = World.Make<Toggle>("rain", p.transform);
        d.txt_title = T(p); d.txt_density = T(p); d.txt_day = T(p); d.txt_rain = T(p);
        return e;
    }

    [Fact] // job 8
    public void EnvironmentOptionsAreSavedAndGrassReachesTheTerrain()
    {
        // Rain on, density 0.7 and day option 1 are saved, and the panel has to show them when it
        // opens.
        PlayerPrefs.SetInt("p_isRain", 1);
        PlayerPrefs.SetFloat("p_densityGrass", 0.7f);
        PlayerPrefs.SetInt("p_dayOption", 1);
        var s = new MainMenuScene();
        EnvironmentSetting e = Environment(s.environmentPanel, s.environmentPanel.AddComponent<EnvironmentSetting>());
        s.OpenSettings();
        MainMenuScene.Open(s.environment);
        Assert.True(e.toggleRain.isOn);
        Assert.Equal(new[] { 0.7f, 1f }, new[] { e.densitySlider.value, e.daySlider.value });
        Assert.Equal(Language.Get("Rain"), e.txt_rain.text);
        // Each control saves its own key as soon as it changes: rain as 0 or 1, density as a
        // float, day as an int.
        e.toggleRain.isOn = false;
        e.densitySlider.value = 0.2f;
        e.daySlider.value = 2f;
        Assert.Equal(0, PlayerPrefs.GetInt("p_isRain"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("p_densityGrass"));
        Assert.Equal(2, PlayerPrefs.GetInt("p_dayOption"));

        // The pause panel writes grass density straight to this terrain.
        Terrain.activeTerrain = World.Make<Terrain>("Terrain");
        EnvironmentOption o = MainMenuScene.Build<EnvironmentOption>("PauseEnvironment", null, x => Environment(x.gameObject, x));
        Engine.Step();
        Assert.False(o.toggleRain.isOn);
        Assert.Equal(0.2f, Terrain.activeTerrain.detailObjectDensity);
        o.densitySlider.value = 0.9f;
        // Day option 0 is expected to make isDay false, and 1 to make it true.
        o.daySlider.value = 0f;
        Assert.Equal(0.9f, Terrain.activeTerrain.detailObjectDensity);
        Assert.Equal(0, PlayerPrefs.GetInt("p_dayOption"));
        Assert.False(StaticEnvironment.isDay);
        o.daySlider.value = 1f;
        Assert.True(StaticEnvironment.isDay);
    }

    [Fact] // job 9
    public void QualityStepsUpAndDownWithTheTranslatedLevelName()
    {
        var s = new MainMenuScene();
        GameObject p = s.graphicsPanel;
        var g = p.AddComponent<Graphic_SetUp>();
        g.txt_graphics = T(p); g.txt_title_graphics_panel = T(p); g.btn_decease = B(p); g.btn_increase = B(p);
        g.forcus_button = s.graphics.gameObject;
        s.OpenSettings();
        MainMenuScene.Open(s.graphics);
        // The panel opens on Fantastic; an increase there leaves it unchanged, and two decreases
        // reach level 3, named Good.
        Assert.Equal(Language.Get("Fantastic"), g.txt_graphics.text);
        g.btn_increase.Click();
        g.btn_decease.Click();
        g.btn_decease.Click();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(Language.Get("Good"), g.txt_graphics.text);
        World.Tap(KeyCode.JoystickButton1);
        Assert.False(p.activeSelf);
        Assert.True(s.graphics.interactable);

        Terrain.activeTerrain = World.Make<Terrain>("Terrain");
        Graphics_Option o = MainMenuScene.Build<Graphics_Option>("PauseGraphics", null, x =>
        {
            x.densitySlider = S(x.gameObject); x.btn_decease = B(x.gameObject); x.btn_increase = B(x.gameObject);
            x.txt_graphics_current = T(x.gameObject); x.txt_title_graphics_panel = T(x.gameObject); x.txt_density = T(x.gameObject);
        });
        // The quality is still 3 from above, so one increase in the pause panel gives Beautiful.
        Engine.Step();
        o.btn_increase.Click();
        Assert.Equal(Language.Get("Beautiful"), o.txt_graphics_current.text);
    }

    [Fact] // job 10
    public void ResetYesWipesSavesAndReloadsAndNoOnlyCloses()
    {
        PlayerPrefs.SetInt("P_I_Level", 5);
        var s = new MainMenuScene();
        GameObject p = s.resetPanel;
        var r = p.AddComponent<ResetGame>();
        r.txt_contentReset = T(p); r.txt_title_reset = T(p); r.txt_yes = T(p); r.txt_no = T(p);
        r.btn_yes = B(p); r.btn_no = B(p); r.forcusResest = s.reset.gameObject;
        s.OpenSettings();
        MainMenuScene.Open(s.reset);
        Assert.Equal(Language.Get("ContentReset"), r.txt_contentReset.text);
        // While the reset panel is open the other settings buttons are disabled.
        Assert.False(s.graphics.interactable);
        // No only closes the panel, and the saved level 5 stays.
        r.btn_no.Click();
        Assert.False(p.activeSelf);
        Assert.True(s.graphics.interactable);
        Assert.Equal(5, PlayerPrefs.GetInt("P_I_Level"));
        MainMenuScene.Open(s.reset);
        // Yes deletes the saved keys and makes the reset button interactable again; the reload of
        // scene 0 is requested on the next frame.
        r.btn_yes.Click();
        Assert.False(PlayerPrefs.HasKey("P_I_Level"));
        Assert.True(s.reset.interactable);
        Engine.Step();
        Assert.Equal("0", Engine.RequestedScenes.Single());
    }
}
