/*
 * Exercises the boss rooms, the sixth boss's return, a delayed boss, the boss health bar and the
 * flare-called helicopter that carries a player home, all inside the simulated engine. Each test
 * builds objects through Rig and World, presses keys or sends messages, then moves time on with
 * Engine.Step and Engine.Run. It then checks clones, active flags, heard clips and the shared
 * flags on StaticClass. Timings are pinned by running to just before a moment and then just past
 * it, as 14.9 s and then 15.1 s for the first helicopters.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 26 and 27: the boss rooms and the helicopter teleport.</summary>
public class BossJobTests : GameTest
{
    /// <summary>A boss room as the scene holds it: ResetBoss on the room; child 0 the door trigger (its child 0 the boss point), 1 the break effect, 2 the door.</summary>
    static Component Room(Type type, int n, float x)
    {
        // The room starts inactive and is activated only at the end, once door, boss prefab and
        // clips are set, so whatever the trigger or ResetBoss does on becoming active finds them
        // in place.
        GameObject room = World.Inactive("room" + n);
        // The second test passes 100 per room number here, so a helicopter's x tells which room
        // called it.
        room.transform.position = new Vector3(x, 0, 0);
        room.AddComponent<ResetBoss>().numberBaseCurrent = n;
        GameObject trigger = Rig.Child(room.transform, "trigger");
        // With the room at the origin, the first test expects the boss near this point, at (5, 0,
        // 5).
        Rig.Child(trigger.transform, "boss_point", 5, 5);
        // Child 1, the break effect, starts hidden; the boss's death is what shows it.
        Rig.Child(room.transform, "particle").SetActive(false);
        Component c = trigger.AddComponent(type);
        Rig.Set(c, "door", Rig.Child(room.transform, "door"));
        Rig.Set(c, "GO_Boss", Rig.Prefab("boss"));
        // Each clip takes its field's name, and Rig.Heard lists clips by those names, so
        // assertions can name clips as fields.
        foreach (string clip in new[] { "laughClip", "closeDoorClip", "destroyDoorClip" }) Rig.Set(c, clip, Rig.Clip(clip));
        // Only room types that declare heli_enemy get a helicopter prefab.
        if (type.GetField("heli_enemy") != null) Rig.Set(c, "heli_enemy", Rig.Prefab("heli"));
        room.SetActive(true);
        return c;
    }

    static Stamina NewStamina()
    {
        // The stored stamina is written before the Stamina component is built, so whatever it
        // reads when it starts is 100.
        PlayerPrefs.SetInt("P_I_Stamina", 100);
        return Rig.Build<Stamina>("stamina", x => { x.slider = World.Make<Slider>("slider"); x.slider.maxValue = 100; });
    }

    [Fact] // job 26
    public void BossRoomClosesOnThePlayerReopensAfterDeathAndBreaksWithItsBoss()
    {
        var trigger = (CloseDoor1)Room(typeof(CloseDoor1), 1, 0);
        GameObject room = trigger.transform.parent.gameObject, door = room.transform.GetChild(2).gameObject;
        Assert.False(door.activeSelf);
        Collider player = Rig.Tagged("Player");
        // Two entries give one close clip, one laugh and one room number: a second entry while the
        // room is closed does nothing.
        Rig.Enter(trigger, player);
        Rig.Enter(trigger, player);
        Assert.Equal(new[] { "closeDoorClip", "laughClip" }, Rig.Heard(trigger));
        Assert.Equal(1, StaticClass.numberDoorDestroy);
        // The single boss clone stands at the trigger's boss point.
        Rig.Near(new Vector3(5, 0, 5), Rig.Clones("boss").Single().transform.position);
        // The door shuts between 0.4 s and 0.6 s after the entry.
        Engine.Run(0.4f);
        Assert.False(door.activeSelf);
        Engine.Run(0.2f);
        Assert.True(door.activeSelf);

        // The player dies: the room's reset opens the door 8 s later and arms the trigger again.
        StaticClass.isPlayerDie = true;
        // One frame is enough for the room's ResetBoss, whose number 1 matches numberDoorDestroy,
        // to clear both flags.
        Engine.Step();
        Assert.True(StaticClass.numberDoorDestroy == 0 && !StaticClass.isPlayerDie);
        Engine.Run(8.1f);
        Assert.False(door.activeSelf);
        Rig.Enter(trigger, player);
        // The first boss is still among the clones, hence two.
        Assert.Equal(2, Rig.Clones("boss").Length);

        // The boss dies: the break effect and its sound, and the room is gone 0.6 s later.
        trigger.DestroyDoor();
        Assert.True(room.transform.GetChild(1).gameObject.activeSelf && StaticClass.numberDoorDestroy == 0);
        Assert.Equal("destroyDoorClip", Rig.Heard(trigger).Last());
        // 0.7 s lets the room's delayed destroy run; a destroyed Object compares equal to null.
        Engine.Run(0.7f);
        Assert.True(room == null);
    }

    [Fact] // job 26: each room marks its own number (ResetBoss matches on it); rooms 3, 4, 6 and 8 call a helicopter in
    public void EveryRoomMarksItsNumberAndFourCallAHelicopter()
    {
        Type[] types = { typeof(CloseDoor1), typeof(CloseDoor2), typeof(CloseDoor3), typeof(CloseDoor4), typeof(CloseDoor5), typeof(CloseDoor6), typeof(CloseDoor7), typeof(CloseDoor8) };
        Collider player = Rig.Tagged("Player");
        // Each room is entered right after it is built; bosses pile up, so after room n there are
        // n of them, and the static intance field holds the newest trigger.
        for (int n = 1; n <= 8; n++)
        {
            Component c = Room(types[n - 1], n, n * 100);
            Rig.Enter(c, player);
            Assert.Equal(n, StaticClass.numberDoorDestroy);
            Assert.Equal(n, Rig.Clones("boss").Length);
            Assert.Same(c, types[n - 1].GetField("intance").GetValue(null));
        }
        // Each helicopter lands within 15 of its room's boss point: its room is x / 100.
        Func<int[]> rooms = () => Rig.Clones("heli").Select(h => (int)Math.Round(h.transform.position.x / 100)).OrderBy(r => r).ToArray();
        // None land before 15 s; rooms 3, 4 and 6 have theirs by 15.1 s, while room 8's comes only
        // in the next 15 s.
        Engine.Run(14.9f);
        Assert.Empty(rooms());
        Engine.Run(0.2f);
        Assert.Equal(new[] { 3, 4, 6 }, rooms());
        Engine.Run(15);
        Assert.Equal(new[] { 3, 4, 6, 8 }, rooms());
    }

    [Fact] // job 26: boss 6 returns after each kill; a delayed boss; the boss health bar
    public void BossSixReturnsAfterEachKillAndTheBossBarFollowsHealth()
    {
        GameObject boss = Rig.Prefab("boss6"), gate = Rig.Prefab("gate");
        boss.AddComponent<Boss6>();
        Rig.Child(gate.transform, "frame");
        Rig.Child(gate.transform, "dust").SetActive(false);
        SpawnBoss6 s = Rig.Build<SpawnBoss6>("room6", x => { x.BossSpawn = boss; x.Door = gate; x.transformBossAppear = Rig.Child(x, "appear", 2, 2).transform; x.destroyDoorClip = Rig.Clip("break"); });
        // The gate clone appears between 5.9 s and 6.1 s, with no boss yet.
        Engine.Run(5.9f);
        Assert.Empty(Rig.Clones("gate"));
        Engine.Run(0.2f);
        GameObject g = Rig.Clones("gate").Single();
        Assert.Empty(Rig.Clones("boss6"));
        // The SetActiveBoss message is what brings the boss, at the appear point (2, 0, 2).
        s.SendMessage("SetActiveBoss");
        Rig.Near(new Vector3(2, 0, 2), Rig.Clones("boss6").Single().transform.position);
        // The Alpha6 key removes the boss; that shows the gate's dust (child 1) and plays the
        // break clip once.
        World.Tap(KeyCode.Alpha6);
        Assert.Empty(Rig.Clones("boss6"));
        Assert.True(g.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(new[] { "break" }, Rig.Heard(s));
        // The gate is destroyed within 0.7 s.
        Engine.Run(0.7f);
        Assert.True(g == null);
        // 5.5 s on, another SetActiveBoss brings exactly one boss and one new gate, so the sixth
        // boss keeps returning.
        Engine.Run(5.5f);
        s.SendMessage("SetActiveBoss");
        Assert.Single(Rig.Clones("boss6"));
        Assert.Single(Rig.Clones("gate"));

        // The delayed boss's child starts hidden and is shown between 19.9 s and 20.1 s, matching
        // time_delay_boss_appear of 20.
        DelayBoss late = Rig.Build<DelayBoss>("late", x => { x.time_delay_boss_appear = 20; Rig.Child(x, "boss").SetActive(false); });
        Engine.Run(19.9f, 0.1f);
        Assert.False(late.transform.GetChild(0).gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(late.transform.GetChild(0).gameObject.activeSelf);

        GameObject big = new GameObject("big_boss");
        HealthBoss hp = Rig.Build<HealthBoss>("hp", x => Rig.Child(x, "bar"), big.transform);
        Engine.Step();
        HealthBoss.HealthBossUpdate(30, 100);
        // 30 of 100 health scales the bar child to 0.3 on x, checked to four places.
        Assert.Equal(0.3f, hp.transform.GetChild(0).localScale.x, 4);
        big.transform.localScale = new Vector3(-1, 1, 1);
        Engine.Step();
        // After a frame HealthBoss carries big's flipped x sign in its own local scale.
        Assert.Equal(-1f, hp.transform.localScale.x);
        HealthBoss.HealthBossUpdate(0, 100);
        // At 0 health the bar hides itself.
        Assert.False(hp.gameObject.activeSelf);
    }

    [Fact] // job 27
    public void FlareCallsTheHelicopterThatFliesThePlayerHome()
    {
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        // TelePort goes on the Player_01 prefab before the player is spawned, so the spawned copy
        // carries it along with its flare and helicopter prefabs.
        TelePort tp = ((GameObject)Resources.Load("prefabs/characters/Player_01")).AddComponent<TelePort>();
        tp.flare = Rig.Prefab("flare"); tp.heli = Rig.Prefab("heli"); tp.heli_home = Rig.Prefab("heli_home");
        Player p = GameplayScene.SpawnPlayer1();
        Stamina st = NewStamina();
        Engine.Step();
        p.transform.position = new Vector3(4, 0, 6);
        // B throws the flare: the ThrowGrenade trigger fires, the player is stunned, isTele goes
        // false, and the flare lands 2 above the player, at (4, 2, 6).
        World.Tap(KeyCode.B);
        Animator anim = p.GetComponentInChildren<Animator>();
        Assert.Equal(new[] { "ThrowGrenade" }, anim.Triggers);
        Assert.False(StaticClass.isTele);
        Assert.True(p.isStun);
        Rig.Near(new Vector3(4, 2, 6), Rig.Clones("flare").Single().transform.position);
        p.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f); // as the helicopter's pick-up shrinks the player
        // The helicopter arrives between 1.4 s and 1.6 s, over the spot where the player stood.
        Engine.Run(1.4f);
        Assert.Empty(Rig.Clones("heli"));
        Engine.Run(0.2f);
        Rig.Near(new Vector3(4, 0, 6), Rig.Clones("heli").Single().transform.position);
        // At 13.1 s the player is still stunned and already at the origin; by 15.1 s the home
        // helicopter stands there too.
        Engine.Run(11.5f);
        Assert.True(p.isStun);
        Rig.Near(Vector3.zero, p.transform.position);
        Engine.Run(2);
        Rig.Near(Vector3.zero, Rig.Clones("heli_home").Single().transform.position);
        Engine.Run(7);
        // By 22.1 s the shrunken scale is back to 1 and the stamina bar reads 100.
        Rig.Near(Vector3.one, p.transform.localScale);
        Assert.Equal(100, st.slider.value);
        // A second B inside the wait adds no trigger; isTele is true again by 30.1 s (1.4 + 0.2 +
        // 11.5 + 2 + 7 + 8).
        World.Tap(KeyCode.B);
        Assert.Single(anim.Triggers);
        Engine.Run(8);
        Assert.True(StaticClass.isTele);
    }

    [Fact] // job 27: the elephant's flare shares the gate; the HUD button shows the wait and reopens it
    public void ElephantSharesTheGateAndTheButtonCountsDown()
    {
        NewStamina();
        TeleElephant el = Rig.Build<TeleElephant>("Player_05", x =>
        {
            Rig.Child(x, "body").AddComponent<Animator>();
            x.flare = Rig.Prefab("flare"); x.heli = Rig.Prefab("heli"); x.heli_home = Rig.Prefab("heli_home");
            x.timeTeleAgain = 200;
        });
        btn_heli_tele btn = Rig.Build<btn_heli_tele>("btn_tele", x => { Rig.Child(x, "icon"); Rig.Child(x, "lock").AddComponent<Image>(); });
        GameObject lockPanel = btn.transform.GetChild(1).gameObject;
        Animator anim = el.GetComponentInChildren<Animator>();
        Engine.Step();
        // The lock panel stays hidden while a flare can be thrown.
        Assert.False(lockPanel.activeSelf);
        el.transform.position = new Vector3(-3, 0, 8);
        World.Tap(KeyCode.B);
        Assert.False(StaticClass.isTele);
        // The asserted fills match the share left of a 180 s wait, the time until isTele returns
        // (45 + 135.1): after 45 s, 135 / 180 = 0.75.
        Engine.Run(45, 0.1f);
        Assert.True(lockPanel.activeSelf);
        Assert.Equal(0.75f, lockPanel.GetComponent<Image>().fillAmount, 2);
        // One flare, one helicopter and one home helicopter, and the elephant is already at the
        // origin.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "flare", "heli", "heli_home" }.Select(n => Rig.Clones(n).Length));
        Rig.Near(Vector3.zero, el.transform.position);
        World.Tap(KeyCode.B);
        Assert.Single(anim.Triggers);
        // Once the wait ends the panel hides and B works again, a second trigger.
        Engine.Run(135.1f, 0.1f);
        Assert.True(StaticClass.isTele);
        Assert.False(lockPanel.activeSelf);
        World.Tap(KeyCode.B);
        Assert.Equal(2, anim.Triggers.Count);
        // The button's own press locks it full and counts down the same wait.
        btn.btn_heli_tele_click();
        Engine.Run(9, 0.1f);
        // After 9 s, 171 / 180 = 0.95 of the wait is left.
        Assert.Equal(0.95f, lockPanel.GetComponent<Image>().fillAmount, 2);
    }
}
