/*
 * Checks experience and levels, the key-driven level bar, stamina drain ending in mission failure,
 * and the animal rescue. MakeUI builds the UIManager inactive, sets its map, second-player UI,
 * level-up and mission-failed panels, and activates it only once everything is set. Panel gives
 * each panel an AudioSource so that PlayedOn can read the last clip it played. Experience and
 * level are read back from the p_Exp and P_I_Level keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 21 (experience and levels) and 22 (stamina, animal rescue, mission failure).</summary>
public class ProgressJobTests : GameTest
{
    /// <summary>The HUD's UIManager with its panels, each an inactive object holding an AudioSource and T.</summary>
    static UIManager MakeUI()
    {
        Terrain.activeTerrain = World.Make<Terrain>("Terrain");
        GameObject go = World.Inactive("UIManager");
        UIManager ui = go.AddComponent<UIManager>();
        ui.big_map = World.Inactive("big_map");
        ui.UIP2 = World.Inactive("UIP2");
        ui.level_up = Panel<Level_Up>("level_up").gameObject;
        ui.level_up.GetComponent<Level_Up>().clip_levelup = new AudioClip();
        ui.level_up.GetComponent<Level_Up>().Start_particle = World.Inactive("particle");
        ui.mission_failed = Panel<mission_failed>("panel_mission_failed").gameObject;
        ui.mission_failed.GetComponent<mission_failed>().clip_missionfailed = new AudioClip();
        go.SetActive(true);
        return ui;
    }

    static T Panel<T>(string name) where T : Component
    {
        GameObject go = World.Inactive(name);
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    static AudioClip PlayedOn(GameObject go)
    {
        // Returns null when nothing has played, so a Same check then fails instead of throwing.
        return go.GetComponent<AudioSource>().Played.Select(p => p.Key).LastOrDefault();
    }

    [Fact]
    public void ExperiencePastTheThresholdRaisesTheLevelAndShowsTheLevelUpPanel()
    {
        PlayerPrefs.SetInt("p_Exp", 80);
        PlayerPrefs.SetInt("P_I_Level", 1);
        UIManager ui = MakeUI();
        Level_Up panel = ui.level_up.GetComponent<Level_Up>();
        GameObject go = World.Inactive("EXP");
        EXP exp = go.AddComponent<EXP>();
        // With thresholds of 100, 200 and 300, a saved 80 at level 1 starts the ring at 80/100 =
        // 0.8.
        exp.arrayExp = new[] { 100, 200, 300 };
        exp.circle = World.Make<Image>("circle");
        exp.txt_level_player = World.Make<Text>("txt_level");
        go.SetActive(true);
        Engine.Step();
        Assert.Equal(0.8f, exp.circle.fillAmount, 3);

        // Adding 40 makes 120, which passes 100: level 2 with the surplus 20 carried over, and the
        // ring shows 20/200 = 0.1.
        EXP.instance.AddExp(40);
        Assert.Equal(2, PlayerPrefs.GetInt("P_I_Level"));
        Assert.Equal(20, PlayerPrefs.GetInt("p_Exp"));
        Assert.Equal("2", exp.txt_level_player.text);
        Assert.Equal(0.1f, exp.circle.fillAmount, 3);

        // The panel and its particle show on the next step, the level-up clip plays by 2.1 s, and
        // both are hidden again within 11 s.
        Engine.Step();
        Assert.True(ui.level_up.activeSelf);
        Assert.True(panel.Start_particle.activeSelf);
        Engine.Run(2.1f);
        Assert.Same(panel.clip_levelup, PlayedOn(ui.level_up));
        Engine.Run(9f);
        Assert.False(ui.level_up.activeSelf);
        Assert.False(panel.Start_particle.activeSelf);

        // 180 more brings 20 to 200 and reaches level 3 at 0; a further 300 is kept as 300 without
        // raising a fourth level.
        EXP.instance.AddExp(180);
        EXP.instance.AddExp(300);
        Assert.Equal(3, PlayerPrefs.GetInt("P_I_Level"));
        Assert.Equal(300, PlayerPrefs.GetInt("p_Exp"));
    }

    [Fact]
    public void TheKeyBonusBarCarriesTheSurplusIntoTheNextLevelsLongerThreshold()
    {
        Image bar = World.Make<Image>("health_bar");
        World.Make<LevelUp>("LevelUp");
        // Each Alpha1 tap gets 1.1 s to take effect; per the note below, three taps add 120, so
        // each tap adds 40.
        for (int i = 0; i < 3; i++)
        {
            World.Tap(KeyCode.Alpha1);
            Engine.Run(1.1f);
        }
        // 120 of 100 at level 1 leaves 20 of the 200 that level 2 needs.
        Assert.Equal(0.1f, bar.transform.localScale.x, 3);
    }

    [Fact]
    public void EmptyStaminaFailsTheMissionShowsThePanelAndRespawnsThePlayerAtTheOrigin()
    {
        PlayerLifeJobTests.Scene();
        // Saved stamina starts at 1 of 100 and drains until the bar reads 0.2 at 4.5 s, with the
        // failure panel still hidden.
        PlayerPrefs.SetInt("P_I_Stamina", 1);
        UIManager ui = MakeUI();
        GameObject go = World.Inactive("Stamina");
        Stamina stamina = go.AddComponent<Stamina>();
        stamina.slider = World.Make<Slider>("slider_stamina");
        stamina.slider.maxValue = 100;
        go.SetActive(true);
        Player p = GameplayScene.SpawnPlayer(1);
        p.transform.position = new Vector3(3, 0, 3);
        Engine.Run(4.5f);
        Assert.Equal(0.2f, stamina.slider.value, 3);
        Assert.False(ui.mission_failed.activeSelf);

        // 0.2 a second: the bar empties within the next two seconds.
        for (int i = 0; i < 100 && !ui.mission_failed.activeSelf; i++) Engine.Step();
        // Once stamina is empty the panel shows and the bar refills to 100. The failure clip plays
        // by 2.1 s, the player is replaced at the origin within another 3 s, and the panel closes
        // a second later.
        Assert.True(ui.mission_failed.activeSelf);
        Assert.Equal(100f, stamina.slider.value);
        Engine.Run(2.1f);
        Assert.Same(ui.mission_failed.GetComponent<mission_failed>().clip_missionfailed, PlayedOn(ui.mission_failed));
        Engine.Run(3f);
        Assert.True(p == null);
        Assert.Equal(Vector3.zero, Object.FindObjectsOfType<Player>().Single().transform.position);
        Engine.Run(1f);
        Assert.False(ui.mission_failed.activeSelf);
    }

    [Fact]
    public void RescuingAnAnimalCountsOnceFlashesTheStaminaBarAndOpensTheCaseOnce()
    {
        GameObject bar = World.Inactive("stamina_bar");
        Image image = bar.AddComponent<Image>();
        stamina_change flash = bar.AddComponent<stamina_change>();
        bar.SetActive(true);
        GameObject cage = World.Inactive("cage");
        Animator cageAnim = cage.AddComponent<Animator>();
        cage.AddComponent<Unlock_case>();
        cage.SetActive(true);
        GameObject box = World.Inactive("case");
        box.transform.position = new Vector3(3, 0, 4);
        box.AddComponent<Case_animal>().animal = Enumerable.Range(0, 4).Select(i => Engine.NewAsset("animal" + i)).ToArray();
        box.SetActive(true);
        Collider player = World.Make<BoxCollider>("Player");
        player.tag = "Player";
        Engine.Step();

        // Entering the cage and the case twice checks that each reacts only once: one rescue is
        // counted, isHit is set, and exactly one animal clone appears at the case's position.
        for (int i = 0; i < 2; i++)
        {
            cage.SendMessage("OnTriggerEnter", player);
            box.SendMessage("OnTriggerEnter", player);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("p_I_Q1_Rescuse"));
        Assert.True(cageAnim.Bools["isHit"]);
        Assert.True(StaticClass.isSaveAnimal);
        GameObject animal = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Single(g => g.name.EndsWith("(Clone)"));
        Assert.Equal(new Vector3(3, 0, 4), animal.transform.position);

        // The stamina flash starts on the next step and returns to A within 3.1 s, clearing
        // isChangeStamina; by then the case object has been destroyed.
        Engine.Step();
        Assert.NotEqual(flash.A, image.color);
        Engine.Run(3.1f);
        Assert.Equal(flash.A, image.color);
        Assert.False(StaticClass.isChangeStamina);
        Assert.True(box == null);
    }
}
