// The engine's part, and no more: builds the main menu as its scene holds it, picks a character and
// presses Play; on the request for scene 2 builds the gameplay objects that the scripts find by name,
// lets SpawnPlayer run, walks right for a second, throws a grenade, and prints what the scripts did.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Engine.Reset();
        // Only a request for scene "2" builds anything; any other scene name leaves the world
        // unchanged.
        Engine.SceneLoader = scene => { if (scene == "2") BuildGameplay(); };

        // Main-menu scene.
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject init = new GameObject("Init");
        init.AddComponent<InitializePlayerPrefs>();
        init.AddComponent<Initialization>();
        // Child with a null parent leaves these labels at the root, so GameObject.Find reaches
        // txt_btn_play by name.
        foreach (string label in new[] { "txt_btn_play", "txt_btn_setting", "txt_btn_language", "txt_btn_quitGame", "txt_btn_leaderboard" })
            Child(label, null).AddComponent<Text>();

        // The selection panel is built inactive, and all its fields are wired before anything
        // runs.
        GameObject panel = Inactive("Play_select_panel");
        var select = panel.AddComponent<Play_select_panel>();
        panel.AddComponent<AudioSource>();
        Child("panel_title", panel);
        GameObject slots = Child("characters", panel);
        // This builds slots Player_01 to Player_05, each with a highlight child; for example, i =
        // 2 gives Player_02, the slot picked below.
        for (int i = 1; i <= 5; i++) Child("highlight", Child("Player_0" + i, slots));
        select.oneplayer_panel = Child("oneplayer_panel", panel);
        select.twoplayer_panel = Child("twoplayer_panel", panel);
        select.toggle = Child("companion", panel).AddComponent<Toggle>();
        select.txt_solo = Child("txt_solo", panel).AddComponent<Text>();
        select.txt_localcoop = Child("txt_localcoop", panel).AddComponent<Text>();
        select.btn_elephant = Child("btn_elephant", panel).AddComponent<Button>();
        select.btn_shark = Child("btn_shark", panel).AddComponent<Button>();

        // play_select is assigned before SetActive(true), so MainMenu already has the panel when
        // it is activated.
        GameObject menuObject = Inactive("MainMenu");
        menuObject.AddComponent<AudioSource>();
        var menu = menuObject.AddComponent<MainMenu>();
        menu.play_select = panel;
        menuObject.SetActive(true);

        Engine.Run(0.1f);
        Console.WriteLine("menu label: " + GameObject.Find("txt_btn_play").GetComponent<Text>().text);
        menu.btn_Play_click();
        select.btn_one_player_click();
        select.btn_select_character("Player_02");
        select.btn_Play_click();
        // One step after Play lets a scene request made by the click show up in RequestedScenes.
        Engine.Step();
        Console.WriteLine("scene requested: " + string.Join(", ", Engine.RequestedScenes));
        Console.WriteLine("saved character: " + PlayerPrefs.GetString("P_S_Player1"));

        // Gameplay scene: SpawnPlayer's Start brings the player in.
        Engine.Run(0.1f);
        Player player = Player.instance;
        Console.WriteLine("player spawned: " + player.name + " at " + player.transform.position);

        // D is held for a second of frames, and one step after the release lets the prints see the
        // settled state.
        Input.PressKey(KeyCode.D);
        Engine.Run(1f);
        Input.ReleaseKey(KeyCode.D);
        Engine.Step();
        Console.WriteLine("after walking right: position " + player.transform.position + ", x scale " + player.transform.localScale.x + ", facingRight " + player.facingRight);

        // G is held for exactly one step, a single press; Grenade(Clone) is the name an
        // instantiated Grenade asset gets.
        Input.PressKey(KeyCode.G);
        Engine.Step();
        Input.ReleaseKey(KeyCode.G);
        Engine.Step();
        Console.WriteLine("health: " + GameObject.Find("health_current_1").GetComponent<Text>().text + GameObject.Find("health_start_1").GetComponent<Text>().text);
        Console.WriteLine("grenades left: " + GameObject.Find("txtGrenade1").GetComponent<Text>().text + ", grenade thrown: " + (GameObject.Find("Grenade(Clone)") != null));
    }

    /// <summary>The objects of the gameplay scene that Player finds by name, the prefabs it loads, and SpawnPlayer.</summary>
    static void BuildGameplay()
    {
        GameObject canvas = new GameObject("Canvas");
        // The six panels are created in order, so GetChild(5) below is panel_5, which receives
        // minimap_0 to minimap_5.
        for (int i = 0; i < 6; i++) Child("panel_" + i, canvas);
        for (int i = 0; i < 6; i++) Child("minimap_" + i, canvas.transform.GetChild(5).gameObject);
        Child("health_bar1", canvas).AddComponent<Image>();
        Child("health_start_1", canvas).AddComponent<Text>();
        Child("health_current_1", canvas).AddComponent<Text>();
        Child("Health1", canvas).AddComponent<Health>();
        Child("avatar1", canvas).AddComponent<Image>();
        Child("txtGrenade1", canvas).AddComponent<Text>();
        // The shop children are added first and CanvasShop is switched off last; its Shop parent
        // stays active.
        GameObject shopCanvas = Child("CanvasShop", new GameObject("Shop"));
        for (int i = 0; i < 6; i++) Child("shop_" + i, shopCanvas);
        Child("shop_back", shopCanvas.transform.GetChild(5).gameObject);
        Child("shop_focus", shopCanvas.transform.GetChild(5).gameObject);
        shopCanvas.SetActive(false);

        foreach (string weapon in new[] { "101", "201", "301" })
            Resources.Register("prefabs/weapons/" + weapon, Engine.NewAsset(weapon));
        // The character prefab's path is built from the name saved in P_S_Player1 during the menu,
        // so it matches whatever was selected there.
        string character = PlayerPrefs.GetString("P_S_Player1");
        Resources.Register("prefabs/characters/" + character, CharacterPrefab(character));
        // SpawnPlayer is added after every Register call, so the prefabs exist before it can load
        // one.
        new GameObject("SpawnPlayer").AddComponent<SpawnPlayer>();
    }

    /// <summary>A character as its prefab holds it: the hand at child 0/0/1/0 carries the weapons.</summary>
    static GameObject CharacterPrefab(string name)
    {
        GameObject root = Engine.NewAsset(name);
        root.tag = "Player";
        GameObject body = Child("body", root);
        body.AddComponent<Animator>();
        GameObject skeleton = Child("skeleton", body);
        // arm_back comes first so that arm_front is child 1; the path 0/0/1/0 is then body,
        // skeleton, arm_front, hand.
        Child("arm_back", skeleton);
        Child("hand", Child("arm_front", skeleton));
        root.AddComponent<Rigidbody>();
        Player player = root.AddComponent<Player>();
        player.immuneShield = Child("immune_shield", root);
        player.stun = Child("stun", root);
        player.grenade = Engine.NewAsset("Grenade");
        return root;
    }

    /// <summary>
    /// Components added to this object can be wired before it is activated.
    /// </summary>
    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// A null parent leaves the object at the root; worldPositionStays false keeps its local
    /// transform as created.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }
}
