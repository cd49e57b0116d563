using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay scene as the engine would load it for the players: a first-run save, the HUD
/// objects Player finds by name (for both players), the Shop and Canvas hierarchies it indexes
/// into, and the weapon and character prefabs in Resources.
/// </summary>
public class GameplayScene
{
    public GameObject canvas, shop, canvasShop;
    // Indexed by player number (1 or 2); element 0 is unused.
    public Image[] healthBar = new Image[3], avatar = new Image[3];
    public Text[] healthStart = new Text[3], healthCurrent = new Text[3], txtGrenade = new Text[3];

    /// <summary>Call it first: the first-run save takes two frames.</summary>
    public static GameplayScene Build()
    {
        // The first-run keys (characters, level 1, weapons 101/201/301, 2 grenades, ...) as the
        // main menu's InitializePlayerPrefs writes them.
        var init = World.Make<InitializePlayerPrefs>("init");
        Engine.Step();
        Object.Destroy(init.gameObject);
        Engine.Step();

        var s = new GameplayScene();
        s.canvas = new GameObject("Canvas");
        // Player.ActiMiniMapInterac toggles children 4 and 5 of the canvas's child 5.
        for (int i = 0; i < 6; i++) Child("canvas_" + i, s.canvas);
        for (int i = 0; i < 6; i++) Child("minimap_" + i, s.canvas.transform.GetChild(5).gameObject);
        for (int p = 1; p <= 2; p++)
        {
            s.healthBar[p] = Child("health_bar" + p, s.canvas).AddComponent<Image>();
            s.healthStart[p] = Child("health_start_" + p, s.canvas).AddComponent<Text>();
            s.healthCurrent[p] = Child("health_current_" + p, s.canvas).AddComponent<Text>();
            Child("Health" + p, s.canvas).AddComponent<Health>();
            s.avatar[p] = Child("avatar" + p, s.canvas).AddComponent<Image>();
            s.txtGrenade[p] = Child("txtGrenade" + p, s.canvas).AddComponent<Text>();
        }
        // The shop's canvas (closed) is child 0 of Shop; its focus button is child 1 of child 5.
        s.shop = new GameObject("Shop");
        s.canvasShop = Child("CanvasShop", s.shop);
        for (int i = 0; i < 6; i++) Child("shop_" + i, s.canvasShop);
        Child("shop_back", s.canvasShop.transform.GetChild(5).gameObject);
        Child("shop_focus", s.canvasShop.transform.GetChild(5).gameObject);
        s.canvasShop.SetActive(false);
        return s;
    }

    /// <summary>Weapons 101/201/301 and the characters Player_01 and P2/Player_03 in Resources.</summary>
    public static void RegisterPrefabs()
    {
        foreach (string id in new[] { "101", "201", "301" })
            Resources.Register("prefabs/weapons/" + id, Engine.NewAsset(id));
        Resources.Register("prefabs/characters/Player_01", PlayerPrefab("Player_01", false));
        Resources.Register("prefabs/characters/P2/Player_03", PlayerPrefab("Player_03", true));
    }

    /// <summary>
    /// A character prefab, tagged Player: Player (+AudioSource) and Rigidbody on the root; child 0 "body" holds
    /// the Animator and the hand at GetChild(0).GetChild(0).GetChild(1).GetChild(0); child 1 is the
    /// immunity shield, child 2 the (hidden) stun mark; a "Grenade" prefab to throw.
    /// </summary>
    public static GameObject PlayerPrefab(string name, bool isPlayer2)
    {
        GameObject root = Engine.NewAsset(name);
        root.tag = "Player";
        GameObject body = Child("body", root);
        body.AddComponent<Animator>();
        GameObject skeleton = Child("skeleton", body);
        Child("arm_back", skeleton);
        Child("hand", Child("arm_front", skeleton));
        GameObject shield = Child("immune_shield", root);
        GameObject stun = Child("stun", root);
        stun.SetActive(false);
        root.AddComponent<Rigidbody>();
        Player player = root.AddComponent<Player>();
        player.isPlayer2 = isPlayer2;
        player.immuneShield = shield;
        player.stun = stun;
        player.grenade = Engine.NewAsset("Grenade");
        player.footsteps = new AudioClip { name = "footsteps" };
        player.hurtClip = new AudioClip { name = "hurt" };
        player.Die = new AudioClip { name = "die" };
        return root;
    }

    /// <summary>Spawns the saved character of a player from Resources at the origin, as SpawnPlayer does.</summary>
    public static Player SpawnPlayer(int number)
    {
        string name = number == 1 ? PlayerPrefs.GetString("P_S_Player1") : "P2/" + PlayerPrefs.GetString("P_S_Player2");
        var go = (GameObject)Object.Instantiate(Resources.Load("prefabs/characters/" + name), Vector3.zero, Quaternion.identity);
        return go.GetComponent<Player>();
    }

    public static Player SpawnPlayer1() { return SpawnPlayer(1); }

    /// <summary>Player's hand: its children are the three weapon slots.</summary>
    public static Transform Hand(Player p) { return p.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0); }

    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
