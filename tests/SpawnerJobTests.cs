/*
 * Tests for the enemy spawners, helicopter drops and bunker, driven through Rig. Rig builds each
 * component on an inactive object so that its fields and children are set before it is enabled. It
 * also sends trigger entries as messages and finds spawned copies by their "(Clone)" names. Each
 * test advances simulated time with Engine.Run or Engine.Step, then checks counts, positions and
 * removal. The tests share StaticClass counters such as currentEnemy, so each test sets the ones
 * it relies on before entering a zone.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Small builders for the world jobs' tests (jobs 24-31, 33).</summary>
static class Rig
{
    /// <summary>An inactive object with T; wire sets its fields and builds its children, then it is activated.</summary>
    public static T Build<T>(string name, Action<T> wire = null, Transform parent = null) where T : Component
    {
        // The component is added while the object is still inactive, and the object is activated
        // only after wire has run, so the wired fields and children already exist when the
        // component is enabled.
        GameObject go = World.Inactive(name, parent);
        T c = go.AddComponent<T>();
        if (wire != null) wire(c);
        go.SetActive(true);
        return c;
    }

    public static GameObject Child(Component parent, string name, float x = 0, float z = 0)
    {
        var go = new GameObject(name);
        // Passing false keeps x and z as local offsets, so a child at (3, 4) under a parent at the
        // origin sits at world (3, 0, 4).
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    public static GameObject Prefab(string name) { return Engine.NewAsset(name); }
    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
    public static Collider Tagged(string tag) { var c = World.Make<BoxCollider>(tag); c.tag = tag; return c; }
    public static void Enter(Component trigger, Collider other) { trigger.SendMessage("OnTriggerEnter", other); }
    public static GameObject[] Clones(params string[] prefabs)
    {
        // Only names ending in "(Clone)", which Instantiate appends, are counted, so the prefab
        // assets themselves never match; if no copy exists the array is empty.
        return UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => prefabs.Any(p => g.name == p + "(Clone)")).ToArray();
    }
    /// <summary>
    /// Played holds pairs keyed by clip; only the clip names are returned here.
    /// </summary>
    public static string[] Heard(Component c) { return c.GetComponent<AudioSource>().Played.Select(p => p.Key.name).ToArray(); }
    /// <summary>Sets a public or [SerializeField] field, as the inspector does.</summary>
    public static void Set(object o, string field, object value)
    {
        // GetField returns null for an unknown name, so a mistyped field name throws here instead
        // of passing silently.
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);
    }
    /// <summary>
    /// Unity's Vector3 equality allows a small tolerance, so positions built from float sums still
    /// match exactly written values.
    /// </summary>
    public static void Near(Vector3 expected, Vector3 actual) { Assert.True(expected == actual, expected + " != " + actual); }
}

/// <summary>Jobs 24 and 25: the spawners and the bunker.</summary>
public class SpawnerJobTests : GameTest
{
    [Fact] // job 24
    public void RepeatingSpawnersPutOutTheirCountPerEntryUnderTheEnemyCap()
    {
        SpawnEnemy s = Rig.Build<SpawnEnemy>("spawn", x => { x.enemies = new[] { Rig.Prefab("e0"), Rig.Prefab("e1") }; x.quanityToSpawn = 5; x.delaySpawn = 0.1f; x.percentOfActive = 100; });
        s.transform.position = new Vector3(10, 1, 20);
        Collider player = Rig.Tagged("Player");
        Rig.Enter(s, player);
        Engine.Run(1);
        Assert.Equal(5, Rig.Clones("e0", "e1").Length);
        // A range from 10 to 10 requires z − x to be exactly 10, the same as for the spawner at
        // (10, 1, 20), so every copy must be moved equally in x and z.
        Assert.All(Rig.Clones("e0", "e1"), g => Assert.InRange(g.transform.position.z - g.transform.position.x, 10, 10));
        // The run ended and reset its count; at the cap an entry puts out nothing, below it a full run again.
        StaticClass.currentEnemy = StaticClass.maxCurrentEnemy;
        Rig.Enter(s, player);
        Engine.Run(1);
        StaticClass.currentEnemy = 0;
        Rig.Enter(s, player);
        Engine.Run(1);
        // The entry at the cap adds nothing, so the total of 10 is the first run's five plus five
        // from the entry after currentEnemy is reset to 0.
        Assert.Equal(10, Rig.Clones("e0", "e1").Length);

        // The base attack puts each enemy at the point of the same index, while fewer than 10 enemies live.
        SpawnBaseAttack b = Rig.Build<SpawnBaseAttack>("base", x =>
        {
            x.enemies = new[] { Rig.Prefab("b0"), Rig.Prefab("b1") };
            // The points are children built inside wire, so they exist before the spawner is
            // enabled: p0 at x 5 and p1 at z 5.
            x.positionToSpawn = new[] { Rig.Child(x, "p0", 5, 0).transform, Rig.Child(x, "p1", 0, 5).transform };
            x.quanityToSpawn = 4; x.percentOfActive = 100;
        });
        StaticClass.currentEnemy = 10;
        Rig.Enter(b, player);
        Engine.Run(1);
        Assert.Empty(Rig.Clones("b0", "b1"));
        // One below the limit of 10, the whole count of 4 is expected within two seconds.
        StaticClass.currentEnemy = 9;
        Rig.Enter(b, player);
        Engine.Run(2);
        Assert.Equal(4, Rig.Clones("b0", "b1").Length);
        Assert.All(Rig.Clones("b0"), g => Rig.Near(new Vector3(5, 0, 0), g.transform.position));
        Assert.All(Rig.Clones("b1"), g => Rig.Near(new Vector3(0, 0, 5), g.transform.position));
    }

    [Fact] // job 24: the one-shot zones spawn once for the player, at their points, and go (or stay) as made
    public void OneShotZonesSpawnOnceForThePlayer()
    {
        Collider player = Rig.Tagged("Player");
        spawnAITrigger ai = Rig.Build<spawnAITrigger>("ai", x => { Rig.Child(x, "point", 3, 4); x.array_AI = new[] { Rig.Prefab("soldier"), Rig.Prefab("car") }; });
        TriggerSpawnEnemy te = Rig.Build<TriggerSpawnEnemy>("te", x => x.array_AI = new[] { Rig.Prefab("axe"), Rig.Prefab("axe") });
        spawnBunker sb = Rig.Build<spawnBunker>("sb", x => { Rig.Child(x, "point", -3, 0); x.bunker = Rig.Prefab("bunker"); });
        Stupid_test st = Rig.Build<Stupid_test>("st", x =>
        {
            for (int i = 0; i < 9; i++) Rig.Child(x, "slot", i, 9);
            x.bunker = new[] { Rig.Prefab("t0"), Rig.Prefab("t1") };
        });
        // Each zone is entered twice, so the single-copy checks below also show that a second
        // entry spawns nothing more.
        foreach (Component z in new Component[] { ai, te, sb, st }) { Rig.Enter(z, player); Rig.Enter(z, player); }
        Engine.Run(1.1f);
        Rig.Near(new Vector3(3, 0, 4), Rig.Clones("soldier").Single().transform.position);
        Assert.Equal(45f, Rig.Clones("car").Single().transform.eulerAngles.x, 2);
        Assert.Equal(2, Rig.Clones("axe").Length);
        Rig.Near(new Vector3(-3, 0, 0), Rig.Clones("bunker").Single().transform.position);
        // The nine slots sit at x 0 to 8, and each must hold exactly one copy of either prefab.
        Assert.Equal(Enumerable.Range(0, 9).Select(i => (float)i), Rig.Clones("t0", "t1").Select(t => t.transform.position.x).OrderBy(x => x));
        // Unity's overloaded equality makes a destroyed component equal null, so the AI and enemy
        // zones must be gone while the bunker zone stays.
        Assert.True(ai == null && te == null && sb != null);

        // The random helicopter zone rolls on each entry until it spawns, then goes.
        Spawn_heli_enemy_random hz = Rig.Build<Spawn_heli_enemy_random>("hz", x => x.heli_enemy = Rig.Prefab("heli"));
        // A destroyed hz converts to false and ends the loop early; up to 30 entries, each
        // followed by 1.1 s, are allowed for the roll to succeed.
        for (int i = 0; i < 30 && hz; i++) { Rig.Enter(hz, player); Engine.Run(1.1f); }
        Assert.Single(Rig.Clones("heli"));

        // A timed zone spawns only once the camera has followed the player for minTime.
        World.Make<CameraFollow>("Main Camera");
        SpawnObject so = Rig.Build<SpawnObject>("so", x => { x.minTime = 2; x.objectToSpawn = Rig.Prefab("wave"); });
        Engine.Run(1);
        Rig.Enter(so, player);
        Engine.Run(2);
        Rig.Enter(so, player);
        Rig.Enter(so, player);
        // Entries come after 1 s and 3 s of following against a minTime of 2, and they must yield
        // only one wave.
        Assert.Single(Rig.Clones("wave"));

        // Scenery lands on the square from the object's position, about one cell in ratio.
        Rig.Build<RandomObjects>("trees", x => { x.transform.position = new Vector3(100, 0, 100); x.radius = 20; x.ratio = 11; x.objectToPlace = Rig.Prefab("tree"); });
        Engine.Step();
        Assert.InRange(Rig.Clones("tree").Length, 10, 80);
        // Only the lower x bound and the upper z bound of the 20-unit square that starts at (100,
        // 100) are checked.
        Assert.All(Rig.Clones("tree"), t => Assert.True(t.transform.position.x >= 100 && t.transform.position.z < 120));
    }

    [Fact] // job 24: helicopters drop their boss and crew through animation events, then leave
    public void HelicoptersDropTheirBossAndCrew()
    {
        // This volume is expected back as the value of the single sound played by the helicopter
        // copy.
        StaticClass.volume_sound_effect_current = 0.4f;
        GameObject heli = Rig.Prefab("heli_bh");
        Heli_bh body = Rig.Child(heli.transform, "body").AddComponent<Heli_bh>();
        body.bh_boss = Rig.Prefab("boss");
        body.listEnemy = new[] { Rig.Prefab("c0"), Rig.Prefab("c1"), Rig.Prefab("c2") };
        Spawn_heli_bh zone = Rig.Build<Spawn_heli_bh>("zone", x => { Rig.Child(x, "point", 10, 20); x.heli_bh = heli; });
        Rig.Enter(zone, Rig.Tagged("Player"));
        Rig.Enter(zone, Rig.Tagged("Player"));
        GameObject copy = Rig.Clones("heli_bh").Single();
        Heli_bh b = copy.GetComponentInChildren<Heli_bh>();
        Assert.Equal(0.4f, b.GetComponent<AudioSource>().Played.Single().Value);
        b.SendMessage("Spawn_Boss_Heli");
        Engine.Run(3);
        // Relative to the point at (10, 20), the boss lands 1.26 along x and 0.32 back along z,
        // and the crew land 1.26 along x and 3 forward along z.
        Rig.Near(new Vector3(11.26f, 0, 19.68f), Rig.Clones("boss").Single().transform.position);
        Assert.All(Rig.Clones("c0", "c1", "c2"), c => Rig.Near(new Vector3(11.26f, 0, 23), c.transform.position));
        Assert.Equal(3, Rig.Clones("c0", "c1", "c2").Length);
        // After this event the copy is expected to be gone within 1.1 s.
        b.SendMessage("Destroy_heli_bh");
        Engine.Run(1.1f);
        Assert.True(copy == null);

        // The enemy helicopter drops its front then its crew; the carrier lets out five after 4.5 s.
        Heli_enemy he = Rig.Build<Heli_enemy>("he", x => { x.bh_front = Rig.Prefab("front"); x.listEnemy = new[] { Rig.Prefab("c3"), Rig.Prefab("c3") }; }, Rig.Child(new GameObject("heli_enemy").transform, "body").transform);
        he.SendMessage("Spawn_Boss_Heli");
        Rig.Build<Spawn_enemy_in_heli_bh>("crew", x => x.enemy = Rig.Prefab("para"));
        DestroyAfterSecond d1 = Rig.Build<DestroyAfterSecond>("d1", x => x.second = 5);
        DestroySpawn d2 = Rig.Build<DestroySpawn>("d2", x => x.second = 5);
        // 4.4 s falls before the 4.5 s release and 4.6 s falls after it, so the five para copies
        // must appear in that window.
        Engine.Run(4.4f);
        Assert.Empty(Rig.Clones("para"));
        Engine.Run(0.2f);
        Rig.Near(new Vector3(1.26f, 0, -1.32f), Rig.Clones("front").Single().transform.position);
        Assert.Equal(new[] { 2, 5 }, new[] { Rig.Clones("c3").Length, Rig.Clones("para").Length });
        // At 4.6 s both timers set to 5 are still alive; after another 0.5 s both must be
        // destroyed.
        Assert.True(d1 && d2);
        Engine.Run(0.5f);
        Assert.True(d1 == null && d2 == null);
    }

    [Fact] // job 25
    public void BunkerBreaksAfterItsHitsAndComesBack()
    {
        Bunker prefab = Rig.Build<Bunker>("bunker", x =>
        {
            x.healthBar = Rig.Child(x, "bar").AddComponent<SpriteRenderer>();
            x.animator = x.gameObject.AddComponent<Animator>();
            x.timeRecycle = 3;
        });
        // The built bunker is turned into an asset, so the two instances below are separate copies
        // with their own bars and health.
        Engine.MakeAsset(prefab.gameObject);
        Bunker b = UnityEngine.Object.Instantiate(prefab), other = UnityEngine.Object.Instantiate(prefab);
        Engine.Step();
        Collider player = Rig.Tagged("Player");
        Rig.Enter(b, player);
        // One hit takes the full health of 10 down to 9.
        Assert.Equal(9, b.currentHealth);
        Assert.Equal(0.09f, b.healthBar.transform.localScale.x, 4); // drawn after the hit: 9 * 0.01
        Assert.Equal(Color.Lerp(Color.green, Color.red, 0.91f), b.healthBar.material.color);
        Assert.Equal(Color.white, other.healthBar.material.color); // the other bunker's bar keeps its own colour
        for (int i = 0; i < 9; i++) Rig.Enter(b, player);
        // Ten hits in all break the bunker, which sets the destroyed flag on the animator and
        // stops shooting.
        Assert.True(b.animator.GetBool("b_bunker_destroyed") && !b.isShoot);
        Engine.Run(4.9f);
        // The bunker stays active until between 4.9 and 5.1 s after breaking, then is disabled.
        Assert.True(b.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(b.gameObject.activeSelf);
        Engine.Run(3);
        Assert.True(b.gameObject.activeSelf && b.isShoot);
        // After timeRecycle of 3 s the bunker is active again, shooting, and back at its full
        // health of 10.
        Assert.Equal(10, b.currentHealth);
    }
}
