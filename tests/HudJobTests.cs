/*
 * Drives the HUD, map and sound components through the shared World, Rig, Engine and GUI helpers,
 * and checks the visible result after each step. Each test builds its objects, runs Engine.Step or
 * Engine.Run so their start-up code executes, and then acts on them with key taps, button clicks,
 * scrollbar values or sent messages. The components read PlayerPrefs and StaticClass values at
 * start-up, so those are set before anything is built.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 30 and 33: the map, tips and HUD bars, and the sound effects.</summary>
public class HudJobTests : GameTest
{
    [Fact] // job 30
    public void MapPausesTheMinimapZoomsAndTheTipToggles()
    {
        // The grass density is saved before the terrain and UIManager exist, and after the first
        // step it is expected on the active terrain's detailObjectDensity.
        PlayerPrefs.SetFloat("p_densityGrass", 0.4f);
        World.Make<Terrain>("Terrain");
        UIManager ui = Rig.Build<UIManager>("UIManager", u =>
        {
            u.UIP2 = Rig.Child(u, "UIP2"); u.big_map = Rig.Child(u, "big_map");
            u.mission_failed = Rig.Child(u, "mission_failed"); u.level_up = Rig.Child(u, "level_up");
            // All four panels start hidden, so the first M tap is the one that shows the big map.
            foreach (GameObject g in new[] { u.UIP2, u.big_map, u.mission_failed, u.level_up }) g.SetActive(false);
        });
        // One frame runs the components' start-up code, which the density check and the key
        // handling depend on.
        Engine.Step();
        Assert.Equal(0.4f, Terrain.activeTerrain.detailObjectDensity);
        World.Tap(KeyCode.M);
        // Opening the map is expected to freeze time (timeScale 0) and closing it to restore 1, so
        // the two taps check both directions of the toggle.
        Assert.True(ui.big_map.activeSelf && Time.timeScale == 0);
        World.Tap(KeyCode.M);
        Assert.True(!ui.big_map.activeSelf && Time.timeScale == 1);

        // The HUD's map button, wired in the inspector, flips the same map.
        btn_map_big mb = Rig.Build<btn_map_big>("btn_map", b => b.big_map = ui.big_map);
        Button button = mb.gameObject.AddComponent<Button>();
        // The listener is added by hand, so Click calls click_btn_map_big directly on the same
        // big_map object that UIManager toggles.
        button.onClick.AddListener(mb.click_btn_map_big);
        button.Click();
        Assert.True(ui.big_map.activeSelf);
        button.Click();
        Assert.False(ui.big_map.activeSelf);

        Camera cam = World.Make<Camera>("MinimapCamera");
        cam.gameObject.AddComponent<MapZoom>();
        var tip = new Texture2D { name = "tip" };
        Rig.Build<ShowTip>("tip", t => t.tip = tip);
        // The '-' click happens before the step so the minimap's first frame sees it; the all-zero
        // rect means the minimap is collapsed, and the tip texture is expected to be drawn in that
        // same frame.
        GUI.Click("-");
        Engine.Step();
        Assert.Equal(new Rect(0, 0, 0, 0), cam.rect);
        Assert.Equal(new Texture[] { tip }, GUI.Drawn);
        GUI.Click("+");
        World.Tap(KeyCode.H);
        // '+' restores the corner viewport (x 0.8, y 0.8, 0.2 wide, 0.3 high), while the H taps
        // hide and then reshow the tip, so Drawn goes from one texture to none and back to one.
        Assert.Equal(new Rect(0.8f, 0.8f, 0.2f, 0.3f), cam.rect);
        Assert.Empty(GUI.Drawn);
        World.Tap(KeyCode.H);
        Assert.Single(GUI.Drawn);
    }

    [Fact] // job 30: the energy bar drains, the circle gauges follow their scrollbar, a sprite shows its object while seen
    public void BarsAndGaugesFollowTheirValues()
    {
        Image bar = World.Make<Image>("health_bar");
        Energy energy = Rig.Build<Energy>("energy");
        Engine.Run(0.2f);
        // After 0.2 s the bar's x scale is expected at 1099/1100, one unit below a full 1100.
        Assert.Equal(1099f / 1100, bar.transform.localScale.x, 5);
        // A change of -549 takes 1099 to 550, half of 1100, so the next frame should show a scale
        // of 0.5.
        energy.numberHealthChange = -549;
        Engine.Step();
        Assert.Equal(0.5f, bar.transform.localScale.x, 5);

        Image circle = World.Make<Image>("circle");
        BindCircleForImage bi = Rig.Build<BindCircleForImage>("gauge", b =>
        {
            // The gauge's image and its two colours are set by field name through Rig.Set before
            // the object is activated.
            Rig.Set(b, "CircleImage", circle); Rig.Set(b, "start", Color.green); Rig.Set(b, "end", Color.red);
        });
        var mat = new Material();
        BindCircleForShader bs = Rig.Build<BindCircleForShader>("shader_gauge", b =>
        {
            b.gameObject.AddComponent<Scrollbar>();
            Rig.Set(b, "CircleMaterial", mat); Rig.Set(b, "start", Color.green); Rig.Set(b, "end", Color.red);
        });
        Engine.Step();
        Assert.Equal(Image.Type.Filled, circle.type);
        // Before any scrollbar change, the image gauge is expected to be a filled image at a
        // near-empty 0.001.
        Assert.Equal(0.001f, circle.fillAmount);
        bi.GetComponent<Scrollbar>().value = 0.25f;
        bs.GetComponent<Scrollbar>().value = 0.5f;
        Engine.Step();
        Assert.Equal(0.25f, circle.fillAmount);
        // Both gauges colour by lerping from green to red, with the scrollbar value as t: 0.25 for
        // the image and 0.5 for the material.
        Assert.Equal(Color.Lerp(Color.green, Color.red, 0.25f), circle.color);
        Assert.Equal(0f, mat.GetFloat("_Angle"), 4);
        Assert.Equal(Color.Lerp(Color.green, Color.red, 0.5f), mat.GetColor("_Color"));

        var holder = new GameObject("tree");
        GameObject main = Rig.Child(holder.transform, "main");
        // The sprite is built as a sibling of main under the same holder, so its visibility
        // messages are expected to switch main and not the sprite itself.
        GameObject sprite = Rig.Build<BecameVisible>("sprite", null, holder.transform).gameObject;
        // SendMessage calls the visibility callbacks directly, so no camera is needed.
        sprite.SendMessage("OnBecameInvisible");
        Assert.False(main.activeSelf);
        sprite.SendMessage("OnBecameVisible");
        Assert.True(main.activeSelf);
    }

    [Fact] // job 33
    public void AnimationEventsAndEffectObjectsPlayAtTheEffectVolume()
    {
        // Every sound below is expected to play at this effect volume, so it is set before
        // anything is built.
        StaticClass.volume_sound_effect_current = 0.6f;
        AnimationPlayAudio a = Rig.Build<AnimationPlayAudio>("enemy", x =>
        {
            // Each clip is named after its field, which lets Rig.Heard report which field played.
            foreach (string f in new[] { "still", "walk", "dead", "attack1", "attack2", "attack3" }) Rig.Set(x, f, Rig.Clip(f));
            // Both hurt clips share one name, so whichever one PlayRandomHurt picks, the heard
            // list shows hurt.
            x.randomHurt = new[] { Rig.Clip("hurt"), Rig.Clip("hurt") };
        });
        Engine.Step();
        foreach (string e in new[] { "PlayAttack1", "PlayAttack2", "PlayAttack3", "PlayStill", "PlayWalk", "PlayRandomHurt", "PlayRandomAttack", "PlayDead" })
            a.SendMessage(e);
        // Eight messages are sent but seven names are expected; PlayRandomAttack adds no entry,
        // and each other message plays its own clip once.
        Assert.Equal(new[] { "attack1", "attack2", "attack3", "still", "walk", "hurt", "dead" }, Rig.Heard(a));
        Assert.All(a.GetComponent<AudioSource>().Played, p => Assert.Equal(0.6f, p.Value));

        soundfxitem item = Rig.Build<soundfxitem>("pickup_sound");
        soundfxshell shell = Rig.Build<soundfxshell>("shell_sound");
        sound_heli heli = Rig.Build<sound_heli>("heli_sound", x => x.heli_clip = Rig.Clip("rotor"));
        Engine.Step();
        Assert.Equal(0.6f, item.GetComponent<AudioSource>().volume);
        // The shell sound is expected at 0.7 even though the effect volume is 0.6.
        Assert.Equal(0.7f, shell.GetComponent<AudioSource>().volume, 4);
        Assert.Equal(0.6f, heli.GetComponent<AudioSource>().Played.Single(p => p.Key.name == "rotor").Value);
        // 5.9 s keeps the pickup sound alive and another 0.2 s removes it, so its lifetime is
        // about 6 s; Unity's overloaded == makes a destroyed object compare equal to null.
        Engine.Run(5.9f);
        Assert.True(item != null);
        Engine.Run(0.2f);
        Assert.True(item == null);
    }
}
