using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 16: the movement and weapon keys drive the player through cInput's default bindings.</summary>
public class PlayerControlTests : GameTest
{
    static Player Spawn(int number)
    {
        Player p = GameplayScene.SpawnPlayer(number);
        Engine.Step();
        return p;
    }

    static void Hold(KeyCode key, int frames)
    {
        Input.PressKey(key);
        for (int i = 0; i < frames; i++) Engine.Step();
        Input.ReleaseKey(key);
    }

    static int ActiveSlot(Player p)
    {
        Transform hand = GameplayScene.Hand(p);
        return Enumerable.Range(0, hand.childCount).Single(i => hand.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void KeysMoveTurnSwitchWeaponsAndThrowGrenades()
    {
        GameplayScene scene = GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Player p = Spawn(1);
        Animator anim = p.GetComponentInChildren<Animator>();
        AudioSource audio = p.GetComponent<AudioSource>();

        // D walks right at maxSpeed (5 units/s) with footsteps; A turns to face left (x scale -1).
        Hold(KeyCode.D, 10);
        Assert.Equal(1f, p.transform.position.x, 3);
        Assert.Equal(1f, anim.GetFloat("Speed"));
        Assert.True(audio.isPlaying);
        Assert.Equal("footsteps", audio.clip.name);
        Hold(KeyCode.A, 4);
        Assert.Equal(0.6f, p.transform.position.x, 3);
        Assert.Equal(-1f, p.transform.localScale.x);
        Hold(KeyCode.W, 5);
        Assert.Equal(0.5f, p.transform.position.z, 3);
        Engine.Step();
        Assert.Equal(0f, anim.GetFloat("Speed"));
        Assert.False(audio.isPlaying);

        // Direct selection 2, 3, 1; Q cycles to the next slot half a second later.
        Assert.Equal(3, GameplayScene.Hand(p).childCount);
        World.Tap(KeyCode.Alpha2);
        Assert.Equal(1, ActiveSlot(p));
        World.Tap(KeyCode.Alpha3);
        Assert.Equal(2, ActiveSlot(p));
        World.Tap(KeyCode.Alpha1);
        Assert.Equal(0, ActiveSlot(p));
        World.Tap(KeyCode.Q);
        Assert.Equal(0, ActiveSlot(p));
        Engine.Run(0.6f);
        Assert.Equal(1, ActiveSlot(p));

        // G throws a grenade from above the player, mirrored to its facing, through Spawner; each
        // throw copies the prefab, even once the copy before it has removed itself.
        p.grenade.AddComponent<DestroyAfterSecond>().second = 1f;
        for (int left = 1; left >= 0; left--)
        {
            World.Tap(KeyCode.G);
            Assert.Equal(left, p.grenadeCount);
            Assert.Contains("ThrowGrenade", anim.Triggers);
            GameObject thrown = GameObject.Find("Grenade(Clone)");
            Assert.True(thrown.activeSelf);
            Assert.Equal(0.6f, thrown.transform.position.x, 3);
            Assert.Equal(2f, thrown.transform.position.y, 3);
            Assert.Equal(0.5f, thrown.transform.position.z, 3);
            Assert.Equal(-1f, thrown.transform.localScale.x);
            Engine.Run(1.1f);
            Assert.False(thrown);
        }
        Assert.Equal("0", scene.txtGrenade[1].text);
    }

    [Fact]
    public void WeaponCycleLocksForItsDelayAndGrenadesNeedASecondAndStock()
    {
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Player p = Spawn(1);

        // A second Q inside the lock (0.5 s invoke + 0.4 s coroutine) is ignored; after it, the
        // cycle goes on 1 -> 2 -> 0.
        World.Tap(KeyCode.Q);
        Engine.Run(0.6f);
        World.Tap(KeyCode.Q);
        Engine.Run(0.6f);
        Assert.Equal(1, ActiveSlot(p));
        World.Tap(KeyCode.Q);
        Engine.Run(1f);
        Assert.Equal(2, ActiveSlot(p));
        World.Tap(KeyCode.Q);
        Engine.Run(1f);
        Assert.Equal(0, ActiveSlot(p));

        // One throw a second, none once the stock is spent.
        World.Tap(KeyCode.G);
        World.Tap(KeyCode.G);
        Assert.Equal(1, p.grenadeCount);
        Engine.Run(1f);
        World.Tap(KeyCode.G);
        Assert.Equal(0, p.grenadeCount);
        Engine.Run(1f);
        World.Tap(KeyCode.G);
        Assert.Equal(0, p.grenadeCount);
    }

    [Fact]
    public void EachPlayerAnswersOnlyItsOwnKeysAndTheGamepadAxisOnlyWhenKeysAreIdle()
    {
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Player p1 = Spawn(1);
        Player p2 = Spawn(2);

        Hold(KeyCode.RightArrow, 10);
        Hold(KeyCode.UpArrow, 10);
        Assert.Equal(1f, p2.transform.position.x, 3);
        Assert.Equal(1f, p2.transform.position.z, 3);
        Assert.Equal(Vector3.zero, p1.transform.position);
        Hold(KeyCode.D, 10);
        Assert.Equal(1f, p1.transform.position.x, 3);
        Assert.Equal(1f, p2.transform.position.x, 3);

        // Player two's cycle key and grenade key; player one's keys leave player two alone.
        World.Tap(KeyCode.L);
        Engine.Run(0.6f);
        Assert.Equal(1, ActiveSlot(p2));
        Assert.Equal(0, ActiveSlot(p1));
        World.Tap(KeyCode.K);
        Assert.Equal(1, p2.grenadeCount);
        Assert.Equal(2, p1.grenadeCount);

        // The pad's axis moves a player only while its keys give 0.
        Input.SetAxis("X_Horizontal_Player_2", -1f);
        Hold(KeyCode.RightArrow, 10);
        Assert.Equal(2f, p2.transform.position.x, 3);
        Engine.Step();
        Assert.Equal(1.9f, p2.transform.position.x, 3);
    }

    [Fact]
    public void SpaceWalksBackwardsAtAThirdOfTheSpeedFacingAway()
    {
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Player p = Spawn(1);

        Input.PressKey(KeyCode.Space);
        Hold(KeyCode.D, 15);
        Assert.Equal(0.5f, p.transform.position.x, 3);
        Assert.Equal(-1f, p.transform.localScale.x);
        Input.ReleaseKey(KeyCode.Space);
        Hold(KeyCode.D, 1);
        Assert.Equal(1f, p.transform.localScale.x);
    }
}
