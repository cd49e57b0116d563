using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 18 (weapon shop) and 19 (blacksmith).</summary>
public class ShopJobTests : GameTest
{
    /// <summary>
    /// The shop on the scene's CanvasShop, wired and started as the engine would: child 2 the tab
    /// row and six pages (page 1 holds the item buttons named by id), child 5 the navigation bar,
    /// child 6 the inventory (five pages of six slots and the pager), dialogs under child 3.
    /// </summary>
    static ShopManager BuildShop(GameplayScene s, params int[] items)
    {
        World.Make<EventSystem>("EventSystem");
        GameObject cs = s.canvasShop;
        ShopManager sm = cs.AddComponent<ShopManager>();
        GameObject panel = cs.transform.GetChild(2).gameObject;
        GameObject tabs = Child("tabs", panel);
        for (int i = 1; i <= 6; i++) { Btn(Child("tab" + i, tabs)); Child("page" + i, panel).SetActive(i == 1); }
        Child("des", cs.transform.GetChild(1).gameObject).AddComponent<Text>();
        foreach (int id in items)
        {
            GameObject b = Child(id.ToString(), panel.transform.GetChild(1).gameObject);
            Child("owned", b).SetActive(false);
            Btn(b).onClick.AddListener(() => sm.PressButton(id));
            HoverScript h = b.AddComponent<HoverScript>();
            h.isShop = true;
            h.itemImage = b.GetComponent<Image>();
        }
        GameObject nav = cs.transform.GetChild(5).gameObject;
        for (int i = 2; i < 6; i++) Child("nav" + i, nav);
        Child("money", nav.transform.GetChild(5).gameObject).AddComponent<Text>();
        foreach (Transform t in nav.transform) Btn(t.gameObject);
        GameObject pages = Child("pages", Child("inventory", cs));
        cs.transform.GetChild(6).gameObject.SetActive(false);
        for (int p = 0; p < 5; p++)
        {
            GameObject page = Child("page" + p, pages);
            for (int i = 0; i < 6; i++) { Button b = Btn(Child("slot", page)); b.onClick.AddListener(() => sm.SelectItem(b)); }
        }
        GameObject pager = Child("pager", pages);
        for (int i = 0; i < 5; i++) Child("pager" + i, pager).AddComponent<Text>();
        GameObject dialogs = cs.transform.GetChild(3).gameObject;
        sm.yesNo = Dialog("yesNo", dialogs, 4);
        sm.yesNo.transform.GetChild(0).GetChild(1).gameObject.AddComponent<Text>();
        sm.yesNo.transform.GetChild(0).GetChild(3).GetComponent<Button>().onClick.AddListener(sm.Yes);
        sm.notEnoughMoney = Dialog("notEnough", dialogs, 3);
        sm.requireMissionOrCraft = Dialog("require", dialogs, 0);
        sm.listForcus = new[] { sm.requireMissionOrCraft };
        sm.itemPlayer = Child("itemPlayer", cs.transform.GetChild(4).gameObject);
        for (int i = 0; i < 3; i++) Child("slot" + i, sm.itemPlayer).AddComponent<Image>();
        sm.clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        sm.manCamera = new GameObject("ManCamera");
        sm.itemImageShop = new[] { new Sprite { name = "A_101" } };
        sm.shopPanel = panel;
        Text[] tx = Texts(cs.transform.GetChild(0).gameObject, 4);
        sm.Moneytext = tx[0]; sm.Plasmatext = tx[1]; sm.Goldtext = tx[2]; sm.Irontext = tx[3];
        cs.SetActive(true); // Awake keeps the instance and hides the shop again
        return sm;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static Text[] Texts(GameObject parent, int n)
    {
        return Enumerable.Range(0, n).Select(i => Child("text" + i, parent).AddComponent<Text>()).ToArray();
    }

    static Button Btn(GameObject go) { go.AddComponent<Image>(); return go.AddComponent<Button>(); }

    static GameObject Dialog(string name, GameObject parent, int children)
    {
        GameObject d = Child(name, parent);
        GameObject box = Child("box", d);
        for (int i = 0; i < children; i++) Btn(Child(name + i, box));
        d.SetActive(false);
        return d;
    }

    static void Click(string name) { GameObject.Find(name).GetComponent<Button>().Click(); }
    static bool Owned(string id) { return GameObject.Find(id).transform.GetChild(0).gameObject.activeSelf; }

    [Fact]
    public void ShopOpensInItsTriggerSellsWearsAndListsTheOwnedWeapons()
    {
        GameplayScene s = GameplayScene.Build();
        GameplayScene.RegisterPrefabs();
        Resources.Register("prefabs/weapons/104", Engine.NewAsset("104"));
        PlayerPrefs.SetInt("P_I_Money", 500);
        ShopManager sm = BuildShop(s, 101, 104, 109, 112);
        Sprite icon = new Sprite { name = "101" };
        Resources.Register("art/weapons/101", icon);
        Image hud = World.Make<Image>("WeaponIcon");
        hud.gameObject.AddComponent<ChangeImageWeapon>();
        Player p = GameplayScene.SpawnPlayer1();
        Engine.Step();
        Assert.Same(icon, hud.sprite); // ChangeImageWeapon shows the starting gun
        Collider shop = s.shop.AddComponent<BoxCollider>();

        // E does nothing away from the shop; in its trigger it opens the shop and pauses.
        World.Tap(KeyCode.E);
        Assert.False(s.canvasShop.activeSelf);
        p.SendMessage("OnTriggerEnter", shop);
        World.Tap(KeyCode.E);
        Engine.Step();
        Assert.True(s.canvasShop.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("500", sm.Moneytext.text);
        Assert.True(Owned("101"));
        Assert.False(Owned("104"));

        // An affordable item: yes/no, the price is taken, it is owned, worn and the weapons reload.
        Click("104");
        Assert.Contains("price 300", sm.yesNo.GetComponentInChildren<Text>().text);
        Click("yesNo3");
        Assert.Equal(200, PlayerPrefs.GetInt("P_I_Money"));
        Assert.Equal("301.201.101.104.", PlayerPrefs.GetString("P_S_ListBought"));
        Assert.Equal("104", PlayerPrefs.GetString("P_S_SMG1"));
        Assert.True(Owned("104"));
        Assert.Equal(DataShop.GetByID(104).itemDescription, GameObject.Find("des").GetComponent<Text>().text); // HoverScript
        Engine.Step();
        Assert.Equal("104(Clone)", GameplayScene.Hand(p).GetChild(0).name);

        // Too dear: the not-enough-money panel, nothing taken; Enter hides it.
        Click("109");
        Click("yesNo3");
        Assert.True(sm.notEnoughMoney.activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt("P_I_Money"));
        World.Tap(KeyCode.KeypadEnter);
        Assert.False(sm.notEnoughMoney.activeSelf);

        // A special item not owned shows the mission-or-craft panel instead of the dialog.
        Click("112");
        Assert.True(sm.requireMissionOrCraft.activeSelf);
        Assert.False(sm.yesNo.activeSelf);
        World.Tap(KeyCode.KeypadEnter);
        Assert.False(sm.requireMissionOrCraft.activeSelf);

        // An owned item is worn for free.
        Click("101");
        Assert.Equal("101", PlayerPrefs.GetString("P_S_SMG1"));
        Assert.Equal(200, PlayerPrefs.GetInt("P_I_Money"));
        Engine.Step();
        Assert.Equal("101(Clone)", GameplayScene.Hand(p).GetChild(0).name);

        // The inventory lists the owned items in order; a slot equips its item.
        sm.Navigation(10);
        Transform pages = s.canvasShop.transform.GetChild(6).GetChild(0);
        Assert.Equal(new[] { "301", "201", "101", "104" }, Enumerable.Range(0, 4).Select(i => pages.GetChild(0).GetChild(i).name));
        Assert.False(pages.GetChild(0).GetChild(4).gameObject.activeSelf);
        Assert.Equal("1/1", pages.GetChild(5).GetChild(4).GetComponent<Text>().text);
        pages.GetChild(0).GetChild(3).GetComponent<Button>().Click();
        Assert.Equal("104", PlayerPrefs.GetString("P_S_SMG1"));

        // E closes it; once the player has left the trigger, E no longer opens it.
        World.Tap(KeyCode.E);
        Assert.False(s.canvasShop.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        p.SendMessage("OnTriggerExit", shop);
        World.Tap(KeyCode.E);
        Assert.False(s.canvasShop.activeSelf);
    }

    /// <summary>
    /// The forge (child 0 a frame holding the create button at child 2 of its child 2, the focus at
    /// child 3), its stall and the player's collider, started as the engine would.
    /// </summary>
    static Blacksmith BuildForge(out TriggerBlacksmith stall, out Collider player)
    {
        World.Make<EventSystem>("EventSystem");
        GameObject go = World.Inactive("Blacksmith");
        Blacksmith bs = go.AddComponent<Blacksmith>();
        GameObject frame = Child("frame", go);
        Child("f0", frame); Child("f1", frame);
        GameObject row = Child("row", frame);
        Child("r0", row); Child("r1", row);
        Btn(Child("create", row)).onClick.AddListener(bs.CreateWeapon);
        bs.panelCreate = Child("panelCreate", go);
        bs.panelSell = Child("panelSell", go);
        Child("focus", go);
        Btn(Child("sell", bs.panelSell)).onClick.AddListener(bs.SellOre);
        bs.createSuccess = Child("success", go);
        for (int i = 0; i < 4; i++) Btn(Child("success" + i, bs.createSuccess)).onClick.AddListener(bs.HideOObjectSuccess);
        bs.createSuccess.SetActive(false);
        bs.creatFail = Dialog("fail", go, 2);
        bs.creatFail.transform.GetChild(0).GetChild(1).GetComponent<Button>().onClick.AddListener(bs.HideOpject);
        Text[] texts = Texts(go, 8);
        bs.gold = texts[0]; bs.plasma = texts[1]; bs.iron = texts[2]; bs.textMoney = texts[3];
        bs.sellGoldtext = texts[4]; bs.sellPlasmatext = texts[5]; bs.sellIronmatext = texts[6]; bs.sumarytext = texts[7];
        bs.GunImage = Enumerable.Range(1, 5).Select(i => new Sprite { name = "gun" + i }).ToArray();
        bs.Gun = Child("gun", go).AddComponent<Image>();
        bs.clips = new[] { new AudioClip(), new AudioClip() };
        bs.weaponCreate = new[] { "110", "112", "113", "114", "303" };
        go.SetActive(true); // Awake keeps the instance and hides the forge
        GameObject stallGo = World.Inactive("BlacksmithStall");
        stall = stallGo.AddComponent<TriggerBlacksmith>();
        stall.blackSmith = go;
        stall.forcus = go.transform.GetChild(3).gameObject;
        stallGo.SetActive(true);
        player = World.Make<CapsuleCollider>("Player_01");
        player.tag = "Player";
        Engine.Step();
        return bs;
    }

    static readonly string[] StockKeys = { "P_I_Money", "P_I_PlasmaOre", "P_I_GoldOre", "P_I_IronOre" };
    static void SetStock(params int[] v) { for (int i = 0; i < 4; i++) PlayerPrefs.SetInt(StockKeys[i], v[i]); }
    static int[] Stock() { return StockKeys.Select(PlayerPrefs.GetInt).ToArray(); }

    /// <summary>The success panel closes the forge without telling the stall, whose next E may only clear its flag.</summary>
    static void OpenForge(Blacksmith bs)
    {
        for (int i = 0; i < 2 && !bs.gameObject.activeSelf; i++) World.Tap(KeyCode.E);
    }

    [Fact]
    public void BlacksmithCraftsTheLastUnmadeWeaponThenSellsOres()
    {
        GameplayScene.Build();
        // Four of the five weapons are made: only the fifth, the hammer 303, is left.
        PlayerPrefs.SetInt("P_I_CreateWeapon", 4);
        for (int i = 1; i <= 4; i++) PlayerPrefs.SetInt("P_I_" + i, i);
        SetStock(1000, 2, 6, 10);
        Blacksmith bs = BuildForge(out TriggerBlacksmith stall, out Collider player);

        World.Tap(KeyCode.E);
        Assert.False(bs.gameObject.activeSelf);
        stall.SendMessage("OnTriggerEnter", player);
        World.Tap(KeyCode.E);
        Assert.True(bs.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { "1000/300", "2/1", "6/3", "10/5" }, new[] { bs.textMoney.text, bs.plasma.text, bs.gold.text, bs.iron.text });

        // 300 money + 1 plasma + 3 gold + 5 iron make the one weapon not yet made, now owned.
        Click("create");
        Assert.True(bs.createSuccess.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("P_I_CreateWeapon"));
        Assert.Equal("301.201.101.303.", PlayerPrefs.GetString("P_S_ListBought"));
        Assert.Same(bs.GunImage[4], bs.Gun.sprite);
        Assert.Equal(new[] { 700, 1, 3, 5 }, Stock());
        Click("success3");
        Assert.False(bs.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // After five the forge sells: a sixth craft fails though the stock suffices; ores sell at 100.
        OpenForge(bs);
        Assert.True(bs.panelSell.activeSelf);
        Assert.False(bs.panelCreate.activeSelf);
        Click("create");
        Assert.True(bs.creatFail.activeSelf);
        Assert.Equal("301.201.101.303.", PlayerPrefs.GetString("P_S_ListBought"));
        Click("sell");
        Assert.Equal(new[] { 1600, 0, 0, 0 }, Stock());
        Assert.Equal("Sumary : 0", bs.sumarytext.text);
    }

    [Fact]
    public void ForgeFirstOpenedWithFiveMadeShowsTheSellPanel()
    {
        GameplayScene.Build();
        PlayerPrefs.SetInt("P_I_CreateWeapon", 5);
        Blacksmith bs = BuildForge(out TriggerBlacksmith stall, out Collider player);
        stall.SendMessage("OnTriggerEnter", player);
        World.Tap(KeyCode.E);
        Assert.True(bs.panelSell.activeSelf && !bs.panelCreate.activeSelf);
    }

    [Fact]
    public void CraftingNeedsEveryCostAndGivesOnlyUnmadeWeapons()
    {
        GameplayScene.Build();
        PlayerPrefs.SetInt("P_I_CreateWeapon", 3);
        foreach (int i in new[] { 1, 3, 5 }) PlayerPrefs.SetInt("P_I_" + i, i);
        Blacksmith bs = BuildForge(out TriggerBlacksmith stall, out Collider player);
        stall.SendMessage("OnTriggerEnter", player);
        // One short of any cost: the fail panel, nothing spent or made.
        foreach (int[] s in new[] { new[] { 299, 1, 3, 5 }, new[] { 300, 0, 3, 5 }, new[] { 300, 1, 2, 5 }, new[] { 300, 1, 3, 4 } })
        {
            SetStock(s);
            World.Tap(KeyCode.E);
            Click("create");
            Assert.True(bs.creatFail.activeSelf);
            Assert.Equal(s, Stock());
            Click("fail1");
            World.Tap(KeyCode.E);
        }
        Assert.Equal(3, PlayerPrefs.GetInt("P_I_CreateWeapon"));
        // Two crafts give the two weapons not yet made (2 and 4: 112 and 114), one each.
        SetStock(600, 2, 6, 10);
        OpenForge(bs);
        Click("create");
        Click("success3");
        OpenForge(bs);
        Click("create");
        Assert.Equal(new[] { "112", "114" }, PlayerPrefs.GetString("P_S_ListBought").Split('.').Skip(3).Take(2).OrderBy(x => x));
        Assert.Equal(new[] { 0, 0, 0, 0 }, Stock());
    }

    [Fact]
    public void InventoryShowsSixItemsAPageAndPagesThroughThem()
    {
        GameplayScene s = GameplayScene.Build();
        PlayerPrefs.SetString("P_S_ListBought", "301.201.101.102.103.104.105.106.");
        ShopManager sm = BuildShop(s);
        s.canvasShop.SetActive(true);
        Engine.Step();
        sm.Navigation(10);
        Transform pages = s.canvasShop.transform.GetChild(6).GetChild(0);
        Text label = pages.GetChild(5).GetChild(4).GetComponent<Text>();
        // Eight items: page 2 holds the last two and hides its four other slots; page 1 shows.
        Assert.Equal(new[] { "105", "106" }, new[] { 0, 1 }.Select(i => pages.GetChild(1).GetChild(i).name));
        Assert.Equal(new[] { true, true, false, false, false, false }, Enumerable.Range(0, 6).Select(i => pages.GetChild(1).GetChild(i).gameObject.activeSelf));
        // 0 (none), then >, > at the last page, <, last, first: the page shown and the label.
        foreach (int[] step in new[] { new[] { 0, 0 }, new[] { 3, 1 }, new[] { 3, 1 }, new[] { 2, 0 }, new[] { 4, 1 }, new[] { 1, 0 } })
        {
            sm.NaviItem(step[0]);
            Assert.True(pages.GetChild(step[1]).gameObject.activeSelf && !pages.GetChild(1 - step[1]).gameObject.activeSelf);
            Assert.Equal(step[1] + 1 + "/2", label.text);
        }
    }
}
