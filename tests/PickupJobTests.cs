using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 20: pickups and story items (PlayerGetItem, WeaponInfo, base_story, item_story, ...).</summary>
public class PickupJobTests : GameTest
{
    /// <summary>A weapon prefab in Resources with three parts; the component T sits on part slot.</summary>
    static void Weapon<T>(string id, int slot) where T : Component
    {
        GameObject gun = Engine.NewAsset(id);
        for (int i = 0; i < 3; i++)
        {
            var part = new GameObject("part" + i);
            part.transform.SetParent(gun.transform, false);
            if (i == slot) part.AddComponent<T>();
        }
        Resources.Register("prefabs/weapons/" + id, gun);
    }

    /// <summary>The scene's player 1 with PlayerGetItem and its eight effect prefabs.</summary>
    static Player SpawnCollector()
    {
        var prefab = (GameObject)Resources.Load("prefabs/characters/Player_01");
        PlayerGetItem get = prefab.AddComponent<PlayerGetItem>();
        get.items = new GameObject[8];
        for (int i = 0; i < 8; i++) get.items[i] = Engine.NewAsset("fx" + i);
        return GameplayScene.SpawnPlayer1();
    }

    /// <summary>An item dropped through Spawner (as AxeEnemy drops them) touching the player.</summary>
    static void Touch(Player p, string item)
    {
        GameObject asset = Engine.NewAsset(item);
        asset.tag = "Item";
        asset.AddComponent<BoxCollider>();
        Touch(p, Spawner.Spawn(asset, Vector3.zero, Quaternion.identity));
    }

    static void Touch(Player p, GameObject item)
    {
        p.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
        Engine.Step();
    }

    static Transform Hand(Player p, int slot, int part) { return GameplayScene.Hand(p).GetChild(slot).GetChild(part); }

    [Fact]
    public void PickupsPayRefillHealCountOresAndShowTheNextStory()
    {
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Weapon<WeaponInfo>("101", 1);
        Weapon<WeaponInfo>("201", 1);
        PlayerPrefs.SetInt("P_Story_Player", 4);    // five stories read so far

        // The story items of the map, the base's board and the item canvas with its hidden panel.
        GameObject storyItem = Engine.NewAsset("story_item");
        storyItem.tag = "Item";
        storyItem.AddComponent<BoxCollider>();
        GameObject spawner = World.Inactive("SpawnStoryItem");
        SpawnStoryItem spawn = spawner.AddComponent<SpawnStoryItem>();
        spawn.storyItem = storyItem;
        spawn.listStoryPosition = new Transform[15];
        for (int i = 0; i < 15; i++) spawn.listStoryPosition[i] = new GameObject("pos" + i).transform;
        spawner.SetActive(true);
        GameObject board = World.Inactive("base_story");
        base_story story = board.AddComponent<base_story>();
        story.stories = new GameObject[15];
        for (int i = 0; i < 15; i++) story.stories[i] = new GameObject("story" + i);
        board.SetActive(true);
        GameObject canvas = new GameObject("Item_canvas");
        canvas.AddComponent<item_canvas>();
        GameObject panel = World.Inactive("story_panel", canvas.transform);
        Image picture = World.Make<Image>("picture", World.Make<Transform>("frame", panel.transform).transform);
        item_story shown = panel.AddComponent<item_story>();
        shown.txt_part = World.Make<Text>("part");
        shown.sprites = new Sprite[5];
        for (int i = 0; i < 5; i++) shown.sprites[i] = new Sprite { name = "sprite" + i };

        Player p = SpawnCollector();
        Engine.Step();
        Assert.Equal(10, GameObject.FindGameObjectsWithTag("Item").Length);  // 14 - 4 left on the map
        Assert.True(story.stories[4].activeSelf);
        Assert.False(story.stories[5].activeSelf);

        Touch(p, "money_item");
        Assert.InRange(PlayerPrefs.GetInt("P_I_Money"), 10, 19);
        Assert.NotNull(p.transform.Find("fx2(Clone)"));
        Touch(p, "crafting_gold");
        Assert.Equal(1, PlayerPrefs.GetInt("P_I_GoldOre"));

        // Ammo: a grenade, a magazine for the main gun, 30 rounds and a magazine for the pistol.
        Touch(p, "ammobox_item");
        Assert.Equal(3, p.grenadeCount);
        Assert.Equal(30, Hand(p, 0, 1).GetComponent<WeaponInfo>().totalBullet);
        Assert.Equal(60, Hand(p, 1, 1).GetComponent<WeaponInfo>().totalBullet);
        Assert.Equal(60, StaticClass.totalBulletToSave);

        Touch(p, GameObject.FindWithTag("Item"));
        Assert.Equal(9, GameObject.FindGameObjectsWithTag("Item").Length);
        Assert.Equal(5, PlayerPrefs.GetInt("P_Story_Player"));
        Assert.True(story.stories[5].activeSelf);
        Assert.False(story.stories[6].activeSelf);
        Assert.True(panel.activeSelf);               // story 6 is the third part of picture 2
        Assert.Same(shown.sprites[1], picture.sprite);
        Assert.Equal("Description character part 3", shown.txt_part.text);

        // Healing counts once the 10 s of spawn immunity are over; it stops at the maximum 780.
        Engine.Run(10f);
        p.TakeDamage(200);
        Touch(p, "health_item");
        Assert.Equal(700, p.health);
        Touch(p, "health_item");
        Assert.Equal(780, p.health);
    }

    [Fact]
    public void AmmoFillsTheShotgunWhenTheMainSlotHasNoGunAndGrenadesStopAtTheMaximum()
    {
        GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Weapon<WeaponInfoShotgun>("101", 2);
        Weapon<Transform>("201", 1);
        Player p = SpawnCollector();
        Engine.Step();
        p.grenadeCount = p.maxGrenade;

        Touch(p, "ammobox_item");
        Assert.Equal(p.maxGrenade, p.grenadeCount);
        Assert.Equal(30, Hand(p, 0, 2).GetComponent<WeaponInfoShotgun>().totalBullet);
        Assert.Equal(30, StaticClass.totalBulletToSave);
        Assert.Null(GameObject.FindWithTag("Item"));
    }
}
