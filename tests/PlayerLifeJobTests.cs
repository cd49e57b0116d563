/*
 * Checks how players enter the scene and how their health runs through damage and healing to death
 * and respawn. Scene builds the gameplay scene and registers its prefabs. Spawn places players by
 * number and steps once so their startup runs. Weapon and AddAvatar supply a tagged enemy collider
 * and an avatar image with a sprite table. Each test then advances engine time and reads health,
 * HUD texts, StaticClass flags and positions. The HUD arrays use index 1 for player one and index
 * 2 for player two.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 15 (spawning the players) and 17 (damage, healing, death and respawn).</summary>
public class PlayerLifeJobTests : GameTest
{
    /// <summary>The gameplay scene with its prefabs.</summary>
    public static GameplayScene Scene()
    {
        GameplayScene scene = GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        return scene;
    }

    static Player[] Spawn(params int[] numbers)
    {
        // Players are created in the order given and then stepped once together, so all of them
        // have started before the test touches them.
        Player[] players = numbers.Select(GameplayScene.SpawnPlayer).ToArray();
        Engine.Step();
        return players;
    }

    static Collider Weapon(string tag)
    {
        Collider c = World.Make<BoxCollider>("enemy_weapon");
        c.tag = tag;
        return c;
    }

    /// <summary>
    /// Five sprites named Player_01 to Player_05; the tests check which index each avatar ends up
    /// showing.
    /// </summary>
    static Sprite[] Sprites() { return Enumerable.Range(1, 5).Select(i => new Sprite { name = "Player_0" + i }).ToArray(); }

    /// <summary>
    /// The object is switched off while AvatarGame is added and given its sprites, so the component
    /// wakes only after the sprite table is set.
    /// </summary>
    static void AddAvatar(Image image, Sprite[] sprites)
    {
        image.gameObject.SetActive(false);
        image.gameObject.AddComponent<AvatarGame>().sprites = sprites;
        image.gameObject.SetActive(true);
    }

    [Fact]
    public void TheSavedCharacterSpawnsAtTheSavedPlaceArmedAtFullHealthAndHudAndCameraFollowIt()
    {
        GameplayScene scene = Scene();
        PlayerPrefs.SetFloat("P_F_PosX", 4);
        PlayerPrefs.SetFloat("P_F_PosZ", -6);
        PlayerPrefs.SetInt("P_I_Level", 5);
        Sprite[] sprites = Sprites();
        AddAvatar(scene.avatar[1], sprites);
        Transform cam = World.Make<CameraFollow>("Main Camera").transform;
        Engine.Step(); // the camera steps before any player exists
        // SpawnPlayer reads the saved X, Z and level: level 5 yields Player_01 at 4, 0, -6 with
        // 1100 health, and the HUD shows 1100 of 1100 with a full bar.
        World.Make<SpawnPlayer>("SpawnPlayer");
        // The animal camera is also built inactive and activated only after its target is set, so
        // it starts out following the elephant.
        GameObject follow = World.Inactive("AnimalCamera");
        Transform elephant = new GameObject("Elephant").transform;
        elephant.position = new Vector3(10, 0, 10);
        follow.AddComponent<CameraFollowAnimal>().playerTransform = elephant;
        follow.SetActive(true);
        Engine.Step();

        Player p = Object.FindObjectsOfType<Player>().Single();
        Assert.Equal("Player_01(Clone)", p.name);
        Assert.Equal(new Vector3(4, 0, -6), p.transform.position);
        Assert.Equal(1100, p.health);
        Assert.Equal("1100", scene.healthCurrent[1].text);
        Assert.Equal(" / 1100", scene.healthStart[1].text);
        Assert.Equal(1f, scene.healthBar[1].transform.localScale.x);
        Transform hand = GameplayScene.Hand(p);
        // The hand holds weapons 101, 201 and 301, and only the first one is active.
        Assert.Equal(new[] { "101(Clone)", "201(Clone)", "301(Clone)" }, hand.Cast<Transform>().Select(t => t.name));
        Assert.Equal(new[] { true, false, false }, hand.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        Assert.Same(sprites[0], scene.avatar[1].sprite);

        // After three seconds the main camera sits 15 above and 13 behind the player at 4, 0, -6,
        // and the animal camera sits 20 above and 20 behind the elephant at 10, 0, 10.
        Engine.Run(3f);
        Assert.True(Vector3.Distance(cam.position, new Vector3(4, 15, -19)) < 0.1f);
        Assert.True(Vector3.Distance(follow.transform.position, new Vector3(10, 20, -10)) < 0.1f);
    }

    [Fact]
    public void TwoPlayersSpawnFromTheirFoldersTheCompanionASecondLaterAndPlayerTwoKeepsUp()
    {
        GameplayScene scene = Scene();
        ((GameObject)Resources.Load("prefabs/characters/P2/Player_03")).AddComponent<P2FollowP1>();
        Resources.Register("prefabs/characters/Companion", Engine.NewAsset("Companion"));
        StaticClass.is2Player = true;
        StaticClass.isCompanion = true;
        Sprite[] sprites = Sprites();
        AddAvatar(scene.avatar[1], sprites);
        AddAvatar(scene.avatar[2], sprites);
        World.Make<SpawnPlayer>("SpawnPlayer");
        Engine.Step();

        Player[] players = Object.FindObjectsOfType<Player>();
        Player p1 = players.Single(p => !p.isPlayer2), p2 = players.Single(p => p.isPlayer2);
        Assert.Equal("Player_03(Clone)", p2.name);
        Assert.Equal(" / 780", scene.healthStart[2].text);
        Assert.Same(sprites[0], scene.avatar[1].sprite);
        Assert.Same(sprites[2], scene.avatar[2].sprite);
        // The companion doesn't exist right after spawning; it appears within the next 1.1
        // seconds, pitched down 45 degrees.
        Assert.Null(GameObject.Find("Companion(Clone)"));
        Engine.Run(1.1f);
        Assert.Equal(45f, GameObject.Find("Companion(Clone)").transform.eulerAngles.x, 2);

        // 15 to 30 away player two walks at 10 units/s; 30 or more it jumps beside player one.
        Animator anim = p2.GetComponentInChildren<Animator>();
        p1.transform.position = new Vector3(20, 0, 0);
        Engine.Step();
        // At 20 units away, one step at 10 units/s moves player two 0.2, which makes one step 0.02
        // s here.
        Assert.Equal(0.2f, p2.transform.position.x, 3);
        Assert.Equal(1f, anim.GetFloat("Speed"));
        p1.transform.position = new Vector3(100, 0, 0);
        Engine.Step();
        // At 100 units away it is placed one unit short of player one, and one more step sets
        // Speed back to 0.
        Assert.Equal(new Vector3(99, 0, 0), p2.transform.position);
        Engine.Step();
        Assert.Equal(0f, anim.GetFloat("Speed"));
    }

    [Fact]
    public void HitsCostHealthOnlyAfterTheTenSecondShieldAndBRefillsIt()
    {
        GameplayScene scene = Scene();
        PlayerPrefs.SetInt("P_I_Level", 5);
        Player p = Spawn(1)[0];
        Collider axe = Weapon("Edamage3");
        // At 9.9 s the ten-second shield is still up, so the first hit leaves health at 1100.
        Engine.Run(9.9f);
        p.SendMessage("OnTriggerEnter", axe);
        Assert.Equal(1100, p.health);
        Assert.True(p.immuneShield.activeSelf);

        Engine.Run(0.2f);
        Assert.False(p.immuneShield.activeSelf);
        p.SendMessage("OnTriggerEnter", axe);
        // Past the shield an Edamage3 hit costs 30, taking health from 1100 to 1070 and the bar to
        // about 0.9727. It also fires Hurt, plays hurtClip and pushes the body by -300 on x.
        Assert.Equal(1070, p.health);
        Assert.Equal("1070", scene.healthCurrent[1].text);
        Assert.Equal(1070f / 1100f, scene.healthBar[1].transform.localScale.x, 4);
        Assert.Contains("Hurt", p.GetComponentInChildren<Animator>().Triggers);
        Assert.Same(p.hurtClip, p.GetComponent<AudioSource>().Played.Last().Key);
        Assert.Equal(new Vector3(-300, 0, 0), p.GetComponent<Rigidbody>().Forces.Last());

        // B refills health to 1100, and the HUD text follows.
        World.Tap(KeyCode.B);
        Assert.Equal(1100, p.health);
        Assert.Equal("1100", scene.healthCurrent[1].text);

        // The HUD's health flash: colours swing and the clip plays once per flash.
        GameObject go = World.Inactive("health_flash");
        Image image = go.AddComponent<Image>();
        health_change flash = go.AddComponent<health_change>();
        flash.clip_health_increase = new AudioClip();
        go.SetActive(true);
        flash.change = true;
        Engine.Run(0.2f);
        // While change is set the colour moves away from A; once it is cleared one step restores
        // A, and the clip has played only once for the whole flash.
        Assert.NotEqual(flash.A, image.color);
        flash.change = false;
        Engine.Step();
        Assert.Equal(flash.A, image.color);
        Assert.Single(go.GetComponent<AudioSource>().Played);
    }

    [Fact]
    public void OnePlayerDiesOnceFailsTheMissionAndRespawnsAtTheOriginFiveSecondsLater()
    {
        GameplayScene scene = Scene();
        Player p = Spawn(1)[0];
        // Once the shield has ended, a 2000 hit kills; the extra 50 after death adds no second
        // Dead trigger and no second Die clip.
        Engine.Run(10.1f);
        p.transform.position = new Vector3(7, 0, 3);
        p.SendMessage("TakeDamage", 2000);
        p.SendMessage("TakeDamage", 50);
        Assert.Single(p.GetComponentInChildren<Animator>().Triggers, "Dead");
        Assert.Single(p.GetComponent<AudioSource>().Played, c => c.Key == p.Die);
        Assert.Equal("0", scene.healthCurrent[1].text);
        Assert.Equal(0f, scene.healthBar[1].transform.localScale.x);
        Assert.True(StaticClass.isPlayerDie);
        Assert.True(StaticClass.isMissionFailed);

        // 5.1 s later the dead object is gone, a new player stands at the origin with 780 health,
        // and isPlayerDie is cleared.
        Engine.Run(5.1f);
        Assert.True(p == null);
        Player again = Object.FindObjectsOfType<Player>().Single();
        Assert.Equal(Vector3.zero, again.transform.position);
        Assert.Equal(780, again.health);
        Assert.False(StaticClass.isPlayerDie);
    }

    [Fact]
    public void InTwoPlayerModeTheFirstDeathStartsTheCountdownTheSecondMarksBothAndEachRespawnsWhereItFell()
    {
        Scene();
        StaticClass.is2Player = true;
        Player[] p = Spawn(1, 2);
        Engine.Run(10.1f);
        p[0].transform.position = new Vector3(5, 0, 0);
        p[1].transform.position = new Vector3(-5, 0, 0);

        // In two-player mode the first death only starts the other-player countdown; the second
        // death, 10 s later, sets both death flags.
        p[0].TakeDamage(2000);
        Assert.True(StaticClass.otherPlayerCountDown);
        Assert.False(StaticClass.isPlayerDie);
        Engine.Run(10f);
        p[1].TakeDamage(2000);
        Assert.True(StaticClass.isPlayerDie && StaticClass.isPlayer2Die);

        // By 25.1 s after the first death, player one is back where it fell, at 5, 0, 0, with the
        // flags cleared. Player two returns 10 s later at -5, 0, 0, and with both players back the
        // mission isn't failed.
        Engine.Run(15.1f);
        Assert.True(p[0] == null);
        Assert.False(StaticClass.isPlayerDie || StaticClass.otherPlayerCountDown);
        Assert.Equal(new Vector3(5, 0, 0), Object.FindObjectsOfType<Player>().Single(x => !x.isDie).transform.position);
        Engine.Run(10f);
        Player[] again = Object.FindObjectsOfType<Player>();
        Assert.Equal(new Vector3(-5, 0, 0), again.Single(x => x.isPlayer2).transform.position);
        Assert.Equal(2, again.Length);
        Assert.False(StaticClass.isMissionFailed);
    }
}
