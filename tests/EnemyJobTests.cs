/*
 * Runs an axe enemy through a fight with player 1's knife, and an enemy bullet from Spawner's pool
 * through expiry, reuse and a hit, in the simulated engine. Prefabs are built as assets and
 * registered or passed to Spawner. Hits come from sending OnTriggerEnter straight to the hit box
 * or the bullet, not from physics. The checks then read animator triggers, clips played,
 * PlayerPrefs counters, the stamina bar, the EXP component and StaticClass.currentEnemy.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 23: enemies and projectiles (AxeEnemy, MeleeDamage, Bullet, Spawner, ...).</summary>
public class EnemyJobTests : GameTest
{
    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        // With worldPositionStays false the child sits at its parent's local origin.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    [Fact]
    public void ASpawnedAxeEnemyChasesAndAKnifeKillsItForItsDropExpAndCounters()
    {
        // Player 1 tagged Player, with a knife (301) whose blade holds its damage and a melee hit box
        // under the body, from which MeleeDamage finds the blade.
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        GameObject knife = Engine.NewAsset("301");
        Child("blade", knife).AddComponent<MeleeWeponInfo>().baseDamage = 6f;
        // The knife is registered under its weapon path before the player spawns, so the player's
        // weapon load finds it.
        Resources.Register("prefabs/weapons/301", knife);
        var character = (GameObject)Resources.Load("prefabs/characters/Player_01");
        // The hit box goes under the Player_01 prefab's first child, so every spawned player has
        // it under its body.
        Child("hit_box", character.transform.GetChild(0).gameObject).AddComponent<MeleeDamage>();
        Player p = GameplayScene.SpawnPlayer1();
        PlayerPrefs.SetInt("P_I_Stamina", 50);
        // Stamina and EXP start inactive and are activated only after their slider, images and exp
        // table are set.
        GameObject stamina = World.Inactive("Stamina");
        Slider bar = World.Make<Slider>("stamina_bar");
        bar.maxValue = 100;
        stamina.AddComponent<Stamina>().slider = bar;
        stamina.SetActive(true);
        GameObject exp = World.Inactive("EXP");
        EXP level = exp.AddComponent<EXP>();
        level.arrayExp = new[] { 100, 200 };
        level.circle = World.Make<Image>("exp_circle");
        level.txt_level_player = World.Make<Text>("level");
        exp.SetActive(true);

        // The enemy prefab as SpawnBaseAttack spawns it.
        GameObject prefab = Engine.NewAsset("AxeEnemy");
        prefab.tag = "Enemy";
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<BoxCollider>();
        Child("sprite", prefab).AddComponent<Animator>();
        AxeEnemy axe = prefab.AddComponent<AxeEnemy>();
        axe.itemDrop = new[] { Engine.NewAsset("money_item") };
        axe.headShot = new AudioClip();
        // Spawning raises the enemy count to 1 within one frame.
        GameObject enemy = Spawner.Spawn(prefab, new Vector3(10, 0, 0), Quaternion.identity);
        Engine.Step();
        Assert.Equal(1, StaticClass.currentEnemy);
        // After 1 s the enemy has moved about 1 left from x = 10 and faces left, with x scale -1.
        Engine.Run(1f);
        Assert.InRange(enemy.transform.position.x, 8.95f, 9.05f);
        Assert.Equal(-1f, enemy.transform.localScale.x);

        // Two knife hits of 6 against 10 health: hurt, then dead.
        GameObject hitBox = p.transform.GetChild(0).Find("hit_box").gameObject;
        Animator anim = enemy.GetComponentInChildren<Animator>();
        float staminaBefore = bar.value;
        // The hit is delivered as a message, so no physics contact is needed.
        hitBox.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.Equal(new[] { "Hurt" }, anim.Triggers);
        hitBox.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.Contains("Die", anim.Triggers);
        Assert.Contains(enemy.GetComponent<AudioSource>().Played, s => s.Key == axe.headShot);
        // The kill drops the money item on the enemy, turns off its collider, and adds 1 to the
        // takedown counter, the stamina bar and the stored and shown experience.
        GameObject drop = GameObject.Find("money_item(Clone)");
        Assert.True(drop.transform.position == enemy.transform.position);
        Assert.False(enemy.GetComponent<Collider>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("p_I_Q1_Takedown20Criminals"));
        Assert.Equal(staminaBefore + 1, bar.value, 2);
        Assert.Equal(1, level.exp_current);
        Assert.Equal(1, PlayerPrefs.GetInt("p_Exp"));

        // Within 2.1 s the dead enemy is destroyed and the enemy count is back to 0.
        Engine.Run(2.1f);
        Assert.True(enemy == null);
        Assert.Equal(0, StaticClass.currentEnemy);
    }

    [Fact]
    public void SpawnerReusesAReturnedBulletOfTheSamePrefabWithAFreshLifetime()
    {
        GameObject hit = Engine.NewAsset("bullet_hit");
        GameObject prefab = Engine.NewAsset("enemy_bullet");
        prefab.AddComponent<Bullet>().bulletHit = hit;
        GameObject target = World.Make<BoxCollider>("Player").gameObject;
        target.tag = "Player";

        GameObject first = Spawner.Spawn(prefab, new Vector3(1, 0, 0), Quaternion.identity);
        Engine.Run(0.3f);                           // past its lifetime of 0.2 s
        // The expired bullet is only deactivated, not destroyed, so Spawner can hand it out again.
        Assert.False(first.activeSelf);
        Assert.False(first == null);

        // Spawning the same prefab returns that very object, active again and moved to the new
        // position.
        GameObject again = Spawner.Spawn(prefab, new Vector3(2, 0, 0), Quaternion.identity);
        Assert.Same(first, again);
        Assert.True(again.activeSelf);
        Assert.True(again.transform.position == new Vector3(2, 0, 0));
        Engine.Step();
        Assert.True(again.activeSelf);              // OnEnable restarted its lifetime

        // A hit on the player leaves the hit effect there and gives the bullet back.
        again.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        // The hit deactivates the bullet and leaves the effect where the bullet was, at (2, 0, 0).
        Assert.False(again.activeSelf);
        GameObject effect = GameObject.Find("bullet_hit(Clone)");
        Assert.True(effect.transform.position == new Vector3(2, 0, 0));
        // Another prefab never takes the kept bullet; the bullet prefab gets it back.
        Assert.NotSame(again, Spawner.Spawn(hit, Vector3.zero, Quaternion.identity));
        Assert.Same(again, Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity));
    }
}
