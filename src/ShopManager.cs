/*
 * Runs a weapon shop and inventory screen for one or two players, keeping money, ore counts,
 * bought items and equipped weapons in PlayerPrefs. Button callbacks call Navigation, PressButton,
 * Yes, No, NaviItem and SelectItem, which look items up through DataShop. They store the chosen id
 * under an SMG, Pistol or Knife key ending in playerID, swap the preview sprite and ask
 * Player-tagged objects to reload their weapon. Dialog state lives in id, oldObject, isBuying and
 * the isHide, isNotEnough and isRequire flags: PressButton must set id before Yes, No or
 * CloseRequire reads it. The layout is found by child index, with child 2 holding the shop tabs,
 * child 5 the side buttons and child 6 the inventory pages, so reordering the hierarchy breaks
 * these lookups.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShopManager : MonoBehaviour {
    public GameObject yesNo;
    public GameObject notEnoughMoney;
    public GameObject unSelectObject;
    public GameObject itemPlayer;
    /// <summary>
    /// Played by index: 0 on a successful buy or equip, 1 when money is short, 2 on navigation
    /// clicks, so at least three clips are needed.
    /// </summary>
    public AudioClip[] clips; //Tiếng Audio
    public GameObject manCamera; //camera không bị ảnh hưởng timescale

    public List<Dictionary<string, Image>> listImage;
    /// <summary>
    /// Searched by sprite name in ItemImageShopId, where an item id 109 matches a sprite named
    /// "A_109".
    /// </summary>
    public Sprite[] itemImageShop; //Hình ảnh vật phẩm
    private Image itemImage;//Hình ảnh hiển thị
    /// <summary>
    /// Item ids as strings, split from the "P_S_ListBought" preference on '.'. It is reloaded in
    /// Awake and LoadInventory, appended in Yes, and checked by PressButton to choose between
    /// buying and equipping.
    /// </summary>
    private List<string> listBoughtShop; //Danh sách item đã mua
    /// <summary>
    /// Set in Awake, so the last ShopManager to wake is the one other scripts reach.
    /// </summary>
    public static ShopManager instance;
    /// <summary>
    /// Suffix for the per-player weapon keys, so 1 writes "P_S_SMG1" and 2 writes "P_S_SMG2";
    /// Navigation cases 13 and 14 switch it.
    /// </summary>
    public int playerID = 1; //ID của người chơi
    /// <summary>
    /// Current shop tab, 1 to 6, which SetInteracable uses to find the item buttons to lock or
    /// unlock.
    /// </summary>
    private int tab = 1; //Chức năng shop
    public bool isBuying; //Có đang thực thi dialog không
    /// <summary>
    /// Cached balance; Yes reads PlayerPrefs again before comparing, so a change made elsewhere is
    /// seen at purchase time.
    /// </summary>
    private int money; //Tiền của người chơi      
    /// <summary>
    /// Item id of the open dialog, set by PressButton and set back to -1 by Yes and No so a stale
    /// id is not reused.
    /// </summary>
    private int id = -1;

    /// <summary>
    /// Handed to HandleArchievement.OnGameStateChange when Yes completes a purchase of ids 109,
    /// 117, 111, 303 or 116.
    /// </summary>
    public EClientGameState achievementIDOwnTacticalshotgun;
    public EClientGameState achievementIDOwnSocolala;
    public EClientGameState achievementIDOwnPlasmaRifle;
    public EClientGameState achievementIDOwnBanhammer;
    public EClientGameState achievementIDOwnAutoshotgun;
    private HandleArchievement m_StatsAndAchievements;

    #region Shop
    public GameObject shopPanel; //Panel chứa nội dung trong shop
    public Text Plasmatext;
    public Text Goldtext;
    public Text Irontext;
    public Text Moneytext;
    #endregion

    /// <summary>
    /// These three flags record which popup is open, so Update knows what the keypad Enter key
    /// should close.
    /// </summary>
    private bool isNotEnough;
    private bool isHide;
    private bool isRequire;

    #region Inventory
    /// <summary>
    /// Scratch item that LoadInventory fills for each bought entry.
    /// </summary>
    private Items tt;
    /// <summary>
    /// Bought items, shown six per inventory page; NaviItem uses its count to find the page count.
    /// </summary>
    private List<Items> totalItem;
    #endregion

    public GameObject requireMissionOrCraft;
    /// <summary>
    /// Element 0 gets focus when the requirement panel opens.
    /// </summary>
    public GameObject[] listForcus;
    /// <summary>
    /// Button that gets focus back when the buy dialog or the money warning closes.
    /// </summary>
    private GameObject oldObject;

    /// <summary>
    /// Zero-based inventory page now shown, so the label reads page + 1.
    /// </summary>
    private int page = 0;

    void Awake()
    {
        instance = this;
        // A missing key reads as 0.
        money = PlayerPrefs.GetInt("P_I_Money");
        listBoughtShop = DataShop.ConvertStringToList(PlayerPrefs.GetString("P_S_ListBought"), '.');

        // The parent's scale is reset to 1 so the shop draws at its authored size.
        transform.parent.localScale = new Vector3(1f, 1f, 1f);
        // Hidden at load; OnEnable refreshes the content each time the shop is shown.
        gameObject.SetActive(false);
    }

    void Update()
    {
        // GetKey is true on every frame the key is held. Each flag is tested on its own, so every
        // popup that is open closes in the same frame.
        if (Input.GetKey(KeyCode.KeypadEnter))
        {
            if (isRequire)
            {
                CloseRequire();
            }
            if (isNotEnough)
            {
                HideNotEnoughMoney();
            }
            if (isHide)
            {
                No();
            }
        }
    }

    /// <summary>
    /// Reads the four counters from PlayerPrefs on each call, so the labels show saved values
    /// rather than the cached money field.
    /// </summary>
    public void UpdateText() //Update số lượng
    {
        int playerPlasma = PlayerPrefs.GetInt("P_I_PlasmaOre");
        int playerMoney = PlayerPrefs.GetInt("P_I_Money");
        int playerGoldOre = PlayerPrefs.GetInt("P_I_GoldOre");
        int playerIronOre = PlayerPrefs.GetInt("P_I_IronOre");
        Moneytext.text = playerMoney.ToString();
        Plasmatext.text = playerPlasma.ToString();
        Goldtext.text = playerGoldOre.ToString();
        Irontext.text = playerIronOre.ToString();
    }


    /// <summary>
    /// Each time the shop opens, the inventory is rebuilt, any money warning is closed, the
    /// counters are refreshed and the dialog flags are cleared.
    /// </summary>
    void OnEnable()
    {
        LoadInventory(); //Load lại tất cả item
        // HideNotEnoughMoney also unlocks the shop buttons and gives focus back to oldObject,
        // which is null on the first open.
        HideNotEnoughMoney(); //Ẩn thông báo thiếu tiền
        UpdateText(); //Update dữ liệu

        isNotEnough = false;
        isRequire = false;
        isHide = false;
    }

    void Start()
    {
        // In two-player mode both player selectors are shown.
        if (StaticClass.is2Player)
        {
            transform.GetChild(5).GetChild(3).gameObject.SetActive(true);
            transform.GetChild(5).GetChild(4).gameObject.SetActive(true);
            transform.GetChild(5).GetChild(3).GetComponent<Image>().color = Color.red;
        }
        // Player 1 is marked as selected in every mode, to match playerID's starting value of 1.
        transform.GetChild(5).GetChild(3).GetComponent<Image>().color = Color.red; //Chọn hiển thị player 1
        transform.GetChild(5).GetChild(1).GetComponent<Image>().color = Color.red; //Mở shop đầu tiên


        // The first tab button is marked red to match tab's starting value of 1.
        transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>().color = Color.red; //Mở tab đầu tiên
        LoadPlayerInfo(1); //Load thông tin player 1
    }


    /// <summary>
    /// Mở tính năng khi nhấn vào icon
    /// </summary>
    /// <param name="id">1-6 Shop mark 1-6, 10 Mo inventory, 11 Dong inventory, 12 Trở về trạm, 13 Player 1, 14 Player 2</param>
    public void Navigation(int id)
    {
        // The click plays for every id, even ids the switch does not handle.
        AudioSource.PlayClipAtPoint(clips[2], manCamera.transform.position);
        switch (id)
        {
            case 1: //shop mark 1
                tab = 1;
                // ShopTap only changes visibility, so tab is set first for SetInteracable.
                ShopTap(1);
                break;
            case 2: //shop mark 2
                tab = 2;
                ShopTap(2);
                break;
            case 3: //shop mark 3
                tab = 3;
                ShopTap(3);
                break;
            case 4: //shop mark 4
                tab = 4;
                ShopTap(4);
                break;
            case 5: //shop mark 5
                tab = 5;
                ShopTap(5);
                break;
            case 6: //shop mark 6
                tab = 6;
                ShopTap(6);
                break;
            case 10://Mở Inventory
                // The list is reloaded so items bought since the last open appear.
                LoadInventory();
                // The shop area (child 2) and the inventory (child 6) are swapped, and the side
                // buttons at child 5 are recoloured to show which one is open.
                transform.GetChild(2).gameObject.SetActive(false);
                transform.GetChild(6).gameObject.SetActive(true);
                transform.GetChild(5).GetChild(0).GetComponent<Image>().color = Color.red;
                transform.GetChild(5).GetChild(1).GetComponent<Image>().color = Color.white;
                transform.GetChild(5).GetChild(2).GetComponent<Image>().color = Color.white;
                break;
            case 11://Đóng Inventory hoặc shop
                transform.GetChild(2).gameObject.SetActive(true);
                transform.GetChild(6).gameObject.SetActive(false);
                transform.GetChild(5).GetChild(0).GetComponent<Image>().color = Color.white;
                transform.GetChild(5).GetChild(1).GetComponent<Image>().color = Color.red;
                transform.GetChild(5).GetChild(2).GetComponent<Image>().color = Color.white;
                break;
            case 12: //Trở về sân bay
                // Closing goes through the Player singleton rather than deactivating this object
                // here.
                Player.instance.CloseShop();
                break;
            case 13://Wear cho player 1
                playerID = 1;
                // Loads the new player's equipped weapons into the preview slots.
                LoadPlayerInfo(playerID);
                transform.GetChild(5).GetChild(3).GetComponent<Image>().color = Color.red;
                transform.GetChild(5).GetChild(4).GetComponent<Image>().color = Color.white;
                break;
            case 14://Wear cho player 2
                playerID = 2;
                LoadPlayerInfo(playerID);
                transform.GetChild(5).GetChild(3).GetComponent<Image>().color = Color.white;
                transform.GetChild(5).GetChild(4).GetComponent<Image>().color = Color.red;
                break;
        }
    }

    /// <summary>
    /// Chọn item shop muốn mua
    /// </summary>
    /// <param name="tabID">Tab tương ứng</param>
    public void ShopTap(int tabID)
    {
        // shopPanel child 0 must hold six tab buttons, and children 1 to 6 the matching item
        // pages. All are reset first, then only the chosen one is shown.
        for (int i = 0; i < 6; i++)
        {
            shopPanel.transform.GetChild(i + 1).gameObject.SetActive(false);
            shopPanel.transform.GetChild(0).GetChild(i).GetComponent<Image>().color = Color.white;
        }
        // For tabID 3, page child 3 is shown and tab button index 2 turns red, so tabID must be 1
        // to 6.
        shopPanel.transform.GetChild(tabID).gameObject.SetActive(true);
        shopPanel.transform.GetChild(0).GetChild(tabID - 1).GetComponent<Image>().color = Color.red;
    }

    /// <summary>
    /// Lấy thông tin của player hiện tại
    /// </summary>
    /// <param name="id">ID player</param>
    public void LoadPlayerInfo(int id)
    {
        // Both branches build their keys from the playerID field, not the id argument. Each key
        // must already hold an integer string, because an empty value makes int.Parse throw.
        switch (id)
        {
            case 1:
                int idSMG = int.Parse(PlayerPrefs.GetString("P_S_SMG" + playerID.ToString()));
                Items item1 = DataShop.GetByID(idSMG);
                if (item1 != null)
                {
                    itemImage = itemPlayer.transform.GetChild(0).GetComponent<Image>();
                    // Weapon sprites load from Resources under "art/weapons/" named by item id;
                    // preview children 0, 1 and 2 hold SMG, Pistol and Knife.
                    itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item1.itemId.ToString());
                }
                int idPistol = int.Parse(PlayerPrefs.GetString("P_S_Pistol" + playerID.ToString()));
                Items item2 = DataShop.GetByID(idPistol);
                if (item2 != null)
                {
                    itemImage = itemPlayer.transform.GetChild(1).GetComponent<Image>();
                    itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item2.itemId.ToString());
                }
                int idKnife = int.Parse(PlayerPrefs.GetString("P_S_Knife" + playerID.ToString()));
                Items item3 = DataShop.GetByID(idKnife);
                if (item3 != null)
                {
                    itemImage = itemPlayer.transform.GetChild(2).GetComponent<Image>();
                    itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item3.itemId.ToString());
                }
                break;
            case 2:
                int idSMG2 = int.Parse(PlayerPrefs.GetString("P_S_SMG" + playerID.ToString()));
                Items item4 = DataShop.GetByID(idSMG2);
                if (item4 != null)
                {
                    itemImage = itemPlayer.transform.GetChild(0).GetComponent<Image>();
                    itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item4.itemId.ToString());
                }
                int idPistol2 = int.Parse(PlayerPrefs.GetString("P_S_Pistol" + playerID.ToString()));
                Items item5 = DataShop.GetByID(idPistol2);
                if (item5 != null)
                {
                    itemImage = itemPlayer.transform.GetChild(1).GetComponent<Image>();
                    itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item5.itemId.ToString());
                }
                int idKnife2 = int.Parse(PlayerPrefs.GetString("P_S_Knife" + playerID.ToString()));
                Items item6 = DataShop.GetByID(idKnife2);
                if (item6 != null)
                {
                    itemImage = itemPlayer.transform.GetChild(2).GetComponent<Image>();
                    itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item6.itemId.ToString());
                }
                break;
        }
    }

    /// <summary>
    /// Linear search by name. If nothing matches it returns 0, so the item shows the first sprite
    /// in itemImageShop.
    /// </summary>
    private int ItemImageShopId(string imageName)
    {
        for (int i = 0; i < itemImageShop.Length; i++)
        {
            if (itemImageShop[i].name.Equals("A_" + imageName))
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Load tất cả item đã mua
    /// </summary>
    public void LoadInventory()
    {
        // Reread from PlayerPrefs so purchases saved by Yes are included.
        listBoughtShop = DataShop.ConvertStringToList(PlayerPrefs.GetString("P_S_ListBought"), '.');
        totalItem = DataShop.GetListInventory(listBoughtShop);
        //Mở page đầu tiên
        if (totalItem.Count > 0)
        {
            // Nothing below runs when nothing is bought, so the pages keep whatever they showed
            // before.
            page = 0;
            // Child 6/0 holds five page objects (children 0 to 4) with six slots each, plus a
            // pager at child 5.
            transform.GetChild(6).GetChild(0).GetChild(0).gameObject.SetActive(true);
            transform.GetChild(6).GetChild(0).GetChild(1).gameObject.SetActive(true);
            transform.GetChild(6).GetChild(0).GetChild(2).gameObject.SetActive(true);
            transform.GetChild(6).GetChild(0).GetChild(3).gameObject.SetActive(true);
            transform.GetChild(6).GetChild(0).GetChild(4).gameObject.SetActive(true);

            // Item i goes to page i / 6, slot i % 6, so the five pages hold at most 30 items.
            for (int i = 0; i < totalItem.Count; i++)
            {
                // Each slot is named after its item id so SelectItem can parse the id back from
                // the clicked button.
                tt = DataShop.GetByID(totalItem[i].itemId);

                if (i < 6)
                {
                    transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).gameObject.SetActive(true);
                    transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).transform.name = tt.itemId.ToString();
                    transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).GetComponent<Image>().sprite = itemImageShop[ItemImageShopId(tt.itemId.ToString())];
                    // At the last item of an incomplete page, the empty slots are hidden. With 8
                    // items, i = 7 runs j from 8 to 11 and hides slots 2 to 5 of page 1.
                    if (i == totalItem.Count - 1 && totalItem.Count % 6 != 0)
                    {
                        for (int j = totalItem.Count; j < 6; j++)
                        {
                            transform.GetChild(6).GetChild(0).GetChild(0).GetChild(j).gameObject.SetActive(false);
                        }
                    }
                }
                if (i >= 6 && i < 12)
                {
                    transform.GetChild(6).GetChild(0).GetChild(1).GetChild(i - 6).gameObject.SetActive(true);
                    transform.GetChild(6).GetChild(0).GetChild(1).GetChild(i - 6).transform.name = tt.itemId.ToString();
                    transform.GetChild(6).GetChild(0).GetChild(1).GetChild(i - 6).GetComponent<Image>().sprite = itemImageShop[ItemImageShopId(tt.itemId.ToString())];
                    if (i == totalItem.Count - 1 && totalItem.Count % 6 != 0)
                    {
                        for (int j = totalItem.Count; j < 12; j++)
                        {
                            transform.GetChild(6).GetChild(0).GetChild(1).GetChild(j - 6).gameObject.SetActive(false);
                        }
                    }
                }
                if (i >= 12 && i < 18)
                {
                    transform.GetChild(6).GetChild(0).GetChild(2).GetChild(i - 12).gameObject.SetActive(true);
                    transform.GetChild(6).GetChild(0).GetChild(2).GetChild(i - 12).transform.name = tt.itemId.ToString();
                    transform.GetChild(6).GetChild(0).GetChild(2).GetChild(i - 12).GetComponent<Image>().sprite = itemImageShop[ItemImageShopId(tt.itemId.ToString())];
                    if (i == totalItem.Count - 1 && totalItem.Count % 6 != 0)
                    {
                        for (int j = totalItem.Count; j < 18; j++)
                        {
                            transform.GetChild(6).GetChild(0).GetChild(2).GetChild(j - 12).gameObject.SetActive(false);
                        }
                    }
                }
                if (i >= 18 && i < 24)
                {
                    transform.GetChild(6).GetChild(0).GetChild(3).GetChild(i - 18).gameObject.SetActive(true);
                    transform.GetChild(6).GetChild(0).GetChild(3).GetChild(i - 18).transform.name = tt.itemId.ToString();
                    transform.GetChild(6).GetChild(0).GetChild(3).GetChild(i - 18).GetComponent<Image>().sprite = itemImageShop[ItemImageShopId(tt.itemId.ToString())];
                    if (i == totalItem.Count - 1 && totalItem.Count % 6 != 0)
                    {
                        for (int j = totalItem.Count; j < 24; j++)
                        {
                            transform.GetChild(6).GetChild(0).GetChild(3).GetChild(j - 18).gameObject.SetActive(false);
                        }
                    }
                }
                if (i >= 24)
                { //Trang cuối cùng có 6 item
                    transform.GetChild(6).GetChild(0).GetChild(4).GetChild(i - 24).gameObject.SetActive(true);
                    transform.GetChild(6).GetChild(0).GetChild(4).GetChild(i - 24).transform.name = tt.itemId.ToString();
                    transform.GetChild(6).GetChild(0).GetChild(4).GetChild(i - 24).GetComponent<Image>().sprite = itemImageShop[ItemImageShopId(tt.itemId.ToString())];
                    if (i == totalItem.Count - 1 && totalItem.Count % 6 != 0)
                    {
                        for (int j = totalItem.Count; j < 30; j++)
                        {
                            transform.GetChild(6).GetChild(0).GetChild(4).GetChild(j - 24).gameObject.SetActive(false);
                        }
                    }

                }
            }
            //Ẩn hết cac trang còn lại   
            transform.GetChild(6).GetChild(0).GetChild(0).gameObject.SetActive(true);
            // Only the first page stays visible, which matches page = 0.
            transform.GetChild(6).GetChild(0).GetChild(1).gameObject.SetActive(false);
            transform.GetChild(6).GetChild(0).GetChild(2).gameObject.SetActive(false);
            transform.GetChild(6).GetChild(0).GetChild(3).gameObject.SetActive(false);
            transform.GetChild(6).GetChild(0).GetChild(4).gameObject.SetActive(false);

            //Số trang
            transform.GetChild(6).GetChild(0).GetChild(5).GetChild(4).GetComponent<Text>().text = (page + 1) + "/" + Mathf.Ceil(totalItem.Count / 6f);
        }
    }

    /// <summary>
    /// Closes the special-weapon panel and gives focus back to the button whose GameObject name
    /// equals id.
    /// </summary>
    public void CloseRequire()
    {
        requireMissionOrCraft.SetActive(false);
        SetInteracable(true, tab);
        EventSystem.current.SetSelectedGameObject(GameObject.Find(id.ToString()));
        isBuying = false;
        isRequire = false;
    }

    /// <summary>
    /// Entry point for a shop item button. Owned items are equipped at once. Unowned items open
    /// either the requirement panel or the yes/no buy dialog, and id stays set for Yes or No to
    /// use.
    /// </summary>
    public void PressButton(int ID)
    {
        isBuying = true;
        id = ID;
        //vũ khí đặc biệt
        if (ID == 112 || ID == 113 || ID == 114 || ID == 115 || ID == 303 || ID == 110 || ID == 111) //vũ khí đặc biệt
        {
            Items itemID = DataShop.GetByID(id);
            if (listBoughtShop.Contains(id.ToString())) //Có trong danh sách mua => Wear
            {
                wearingInshop(itemID);
            }
            else
            {
                isRequire = true;
                requireMissionOrCraft.SetActive(true);//hiên panel hướng dẫn
                EventSystem.current.SetSelectedGameObject(listForcus[0]);//chọn nút ok
                SetInteracable(false, tab);
                return;
            }
        }
        else
        {
            Items itemID = DataShop.GetByID(id);
            if (listBoughtShop.Contains(id.ToString()))//Có trong danh sách mua => Wear
            {
                wearingInshop(itemID);
                return;
            }

            if (!(listBoughtShop.Contains(id.ToString())))// Không có trong danh sách mua
            {
                // Saved so focus can go back to this button when the dialog closes.
                oldObject = GameObject.Find(ID.ToString()); //Lưu lại object trước
                yesNo.gameObject.SetActive(true); //Show dialog
                // The prompt shows the item's name in red and its price.
                yesNo.gameObject.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "Do you want to buy \n <color=red> "
                    + itemID.itemName + " \n </color> price " + itemID.itemPrice + " ? "; //Update text dialog
                EventSystem.current.SetSelectedGameObject(yesNo.gameObject.transform.GetChild(0).GetChild(3).gameObject); //Chọn vào yes
                // Shop, tab and side buttons are locked while the dialog is open; Yes, No or
                // HideNotEnoughMoney unlock them.
                SetInteracable(false, tab);
                AudioSource.PlayClipAtPoint(clips[2], manCamera.transform.position);
                isHide = true;
            }
        }
    }

    /// <summary>
    /// Weaing player
    /// </summary>
    /// <param name="item"> type of item </param>
    private void wearingInshop(Items item)
    {
        // Equips an item that is already owned. It writes the field id, not item.itemId, so it
        // relies on PressButton having set id to the same item.
        isBuying = false;
        AudioSource.PlayClipAtPoint(clips[0], manCamera.transform.position);
        // If the tag is none of the three, itemImage still points to the last preview slot used,
        // and only its sprite changes.
        switch (item.tag) //tag: SMG, Pistol, Knife
        {
            case "SMG":
                itemImage = itemPlayer.transform.GetChild(0).GetComponent<Image>();
                PlayerPrefs.SetString("P_S_SMG" + playerID.ToString(), id.ToString());
                break;
            case "Pistol":
                itemImage = itemPlayer.transform.GetChild(1).GetComponent<Image>();
                PlayerPrefs.SetString("P_S_Pistol" + playerID.ToString(), id.ToString());
                break;
            case "Knife":
                itemImage = itemPlayer.transform.GetChild(2).GetComponent<Image>();
                PlayerPrefs.SetString("P_S_Knife" + playerID.ToString(), id.ToString());
                break;
        }
        itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item.itemId.ToString());
        // Every Player-tagged object except one named "Player_05" reloads its weapon; each one
        // must have a Player component.
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        if (players.Length > 0)
        {
            foreach (GameObject go in players)
            {
                if (go.name != "Player_05")
                {
                    Player _player = go.GetComponent<Player>();
                    _player.ChangeWeaponforplayer();
                }
            }
        }
    }

    /// <summary>
    /// Confirms a purchase. When funds are enough it charges the price, equips the item, records it
    /// as bought, triggers any achievement, marks the shop button and refreshes players; otherwise
    /// it opens the money warning.
    /// </summary>
    public void Yes()
    {
        isHide = false;
        yesNo.gameObject.SetActive(false); //Close dialog
        EventSystem.current.SetSelectedGameObject(oldObject);
        Items item = DataShop.GetByID(id);
        money = PlayerPrefs.GetInt("P_I_Money");
        // Money equal to the price is enough. For example, a balance of 500 and a price of 300
        // leave 200 saved.
        if (money >= item.itemPrice)
        {
            switch (item.tag)
            {
                case "SMG":
                    itemImage = itemPlayer.transform.GetChild(0).GetComponent<Image>();
                    PlayerPrefs.SetString("P_S_SMG" + playerID.ToString(), id.ToString());
                    break;
                case "Pistol":
                    itemImage = itemPlayer.transform.GetChild(1).GetComponent<Image>();
                    PlayerPrefs.SetString("P_S_Pistol" + playerID.ToString(), id.ToString());
                    break;
                case "Knife":
                    itemImage = itemPlayer.transform.GetChild(2).GetComponent<Image>();
                    PlayerPrefs.SetString("P_S_Knife" + playerID.ToString(), id.ToString());
                    break;
            }
            money = money - item.itemPrice;
            PlayerPrefs.SetInt("P_I_Money", money);
            // Updates the money label under the side bar (child 5/5/0) straight away.
            transform.GetChild(5).GetChild(5).GetChild(0).GetComponent<Text>().text = money.ToString();
            itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item.itemId.ToString());
            AudioSource.PlayClipAtPoint(clips[0], manCamera.transform.position);
            SetInteracable(true, tab);
            // The list is changed in memory first, and saved once at "P_S_ListBought" below.
            listBoughtShop.Add(id.ToString());
            // Each achievement id triggers only if a HandleArchievement exists in the scene;
            // otherwise it is skipped.
            if (id.ToString() == "109")
            {
                m_StatsAndAchievements = FindObjectOfType(typeof(HandleArchievement)) as HandleArchievement;
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.OnGameStateChange(achievementIDOwnTacticalshotgun);
                }
            }
            if (id.ToString() == "117")
            {
                m_StatsAndAchievements = FindObjectOfType(typeof(HandleArchievement)) as HandleArchievement;
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.OnGameStateChange(achievementIDOwnSocolala);
                }
            }
            if (id.ToString() == "111")
            {
                m_StatsAndAchievements = FindObjectOfType(typeof(HandleArchievement)) as HandleArchievement;
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.OnGameStateChange(achievementIDOwnPlasmaRifle);
                }
            }
            if (id.ToString() == "116")
            {
                m_StatsAndAchievements = FindObjectOfType(typeof(HandleArchievement)) as HandleArchievement;
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.OnGameStateChange(achievementIDOwnAutoshotgun);
                }
            }
            if (id.ToString() == "303")
            {
                m_StatsAndAchievements = FindObjectOfType(typeof(HandleArchievement)) as HandleArchievement;
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.OnGameStateChange(achievementIDOwnBanhammer);
                }
            }

            PlayerPrefs.SetString("P_S_ListBought", DataShop.ConvertListToString(listBoughtShop));
            // The shop button is named after the item id, and its first child is turned on as the
            // owned marker.
            GameObject lockImage = GameObject.Find(id.ToString());
            lockImage.transform.GetChild(0).gameObject.SetActive(true);
            isBuying = false;
            
            // Unlike equipping, every Player-tagged object is refreshed here with no name check.
            GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
            if (players.Length > 0)
            {
                foreach (GameObject go in players)
                {
                    Player _player = go.GetComponent<Player>();
                    _player.ChangeWeaponforplayer();
                }
            }
        }
        else
        {
            AudioSource.PlayClipAtPoint(clips[1], manCamera.transform.position);
            notEnoughMoney.gameObject.SetActive(true);
            SetInteracable(false, tab);
            // Focus moves to the warning's button so keyboard or pad input can close it.
            EventSystem.current.SetSelectedGameObject(notEnoughMoney.transform.GetChild(0).GetChild(2).gameObject);
            isNotEnough = true;
        }
        // Reset on both paths, so after a failed purchase PressButton must run again before Yes
        // can retry.
        id = -1;
    }

    /// <summary>
    /// Closes the money warning and unlocks the shop. OnEnable calls it as well, so it must be
    /// harmless when no warning is open.
    /// </summary>
    public void HideNotEnoughMoney()
    {
        SetInteracable(true, tab);
        notEnoughMoney.gameObject.SetActive(false);
        isBuying = false;
        EventSystem.current.SetSelectedGameObject(oldObject);
        isNotEnough = false;
    }

    /// <summary>
    /// Cancels the buy dialog without changing saved data.
    /// </summary>
    public void No()
    {
        AudioSource.PlayClipAtPoint(clips[2], manCamera.transform.position);
        yesNo.gameObject.SetActive(false);
        EventSystem.current.SetSelectedGameObject(oldObject);
        id = -1;
        SetInteracable(true, tab);
        isBuying = false;
        isHide = false;
    }

    /// <summary>
    /// The container is chosen by the tab field, not by tabID. Every child of the three containers
    /// must have a Button component, or GetComponent returns null and the assignment throws.
    /// </summary>
    public void SetInteracable(bool isInterrac, int tabID)
    {
        foreach (Transform child in gameObject.transform.GetChild(2).GetChild(tab).transform)
        {
            child.GetComponent<Button>().interactable = isInterrac;
        }
        foreach (Transform child in gameObject.transform.GetChild(2).GetChild(0).transform)
        {
            child.GetComponent<Button>().interactable = isInterrac;
        }
        foreach (Transform child in gameObject.transform.GetChild(5).transform)
        {
            child.GetComponent<Button>().interactable = isInterrac;
        }
    }

    /// <summary>
    /// Inventory pager: 1 jumps to the first page, 2 goes back one, 3 goes forward one, 4 jumps to
    /// the last. With 13 items there are ceil(13 / 6) = 3 pages, so the last page index is 2.
    /// </summary>
    public void NaviItem(int id)
    {
        // totalItem is filled by LoadInventory from OnEnable; with no items the pager does
        // nothing.
        if (totalItem.Count > 0)
        {
            switch (id)
            {
                case 1://mũi tên qua trái
                    // The click sounds only when the page actually changes; the jump itself always
                    // runs.
                    if (page != 0) //Last page
                    {
                        AudioSource.PlayClipAtPoint(clips[2], manCamera.transform.position);
                    }
                    page = 0;
                    // Only the pages in use are hidden before the first page is shown.
                    for (int i = 0; i < Mathf.Ceil(totalItem.Count / 6f); i++)
                    {
                        transform.GetChild(6).GetChild(0).GetChild(i).gameObject.SetActive(false);
                    }
                    transform.GetChild(6).GetChild(0).GetChild(0).gameObject.SetActive(true);
                    break;
                case 2://nút <
                    if (page > 0)
                    {
                        AudioSource.PlayClipAtPoint(clips[2], manCamera.transform.position);
                        page = page - 1;
                        // The page that was shown is hidden after the new one is turned on, so
                        // only one page stays visible.
                        transform.GetChild(6).GetChild(0).GetChild(page + 1).gameObject.SetActive(false);
                        transform.GetChild(6).GetChild(0).GetChild(page).gameObject.SetActive(true);
                    }
                    break;
                case 3: //nút >                
                    if (page < (Mathf.Ceil(totalItem.Count / 6f) - 1))
                    {
                        AudioSource.PlayClipAtPoint(clips[2], manCamera.transform.position);
                        page = page + 1;
                        transform.GetChild(6).GetChild(0).GetChild(page).gameObject.SetActive(true);
                        transform.GetChild(6).GetChild(0).GetChild(page - 1).gameObject.SetActive(false);
                    }
                    break;
                case 4: //mũi tên qua phải                
                    if (page != (Mathf.Ceil(totalItem.Count / 6f) - 1))
                    {
                        AudioSource.PlayClipAtPoint(clips[2], manCamera.transform.position);
                    }
                    // The float ceiling is cast to int here to get the last page index.
                    page = (int)Mathf.Ceil(totalItem.Count / 6f) - 1;
                    for (int i = 0; i < Mathf.Ceil(totalItem.Count / 6f); i++)
                    {
                        transform.GetChild(6).GetChild(0).GetChild(i).gameObject.SetActive(false);
                    }
                    transform.GetChild(6).GetChild(0).GetChild((int)Mathf.Ceil(totalItem.Count / 6f) - 1).gameObject.SetActive(true);
                    break;
            }
            // The label becomes, for example, "2/3" on the second of three pages.
            transform.GetChild(6).GetChild(0).GetChild(5).GetChild(4).GetComponent<Text>().text = (page + 1).ToString() + "/" + Mathf.Ceil(totalItem.Count / 6f); ;
        }
    }

    /// <summary>
    /// Equips an inventory item for the current player; the button's name must be an item id, as
    /// LoadInventory sets it. An unknown id does nothing.
    /// </summary>
    public void SelectItem(Button buttonName)
    {
        Items item = DataShop.GetByID(int.Parse(buttonName.name));
        if (item != null)
        {
            switch (item.tag)
            {
                case "SMG":
                    itemImage = itemPlayer.transform.GetChild(0).GetComponent<Image>();
                    PlayerPrefs.SetString("P_S_SMG" + playerID.ToString(), item.itemId.ToString());
                    break;
                case "Pistol":
                    itemImage = itemPlayer.transform.GetChild(1).GetComponent<Image>();
                    PlayerPrefs.SetString("P_S_Pistol" + playerID.ToString(), item.itemId.ToString());
                    break;
                case "Knife":
                    itemImage = itemPlayer.transform.GetChild(2).GetComponent<Image>();
                    PlayerPrefs.SetString("P_S_Knife" + playerID.ToString(), item.itemId.ToString());
                    break;
            }
            itemImage.sprite = Resources.Load<Sprite>("art/weapons/" + item.itemId.ToString());
            GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
            if (players.Length > 0)
            {
                foreach (GameObject go in players)
                {
                    // As in wearingInshop, the object named "Player_05" is left out of the weapon
                    // refresh.
                    if (go.name != "Player_05")
                    {
                        Player _player = go.GetComponent<Player>();
                        _player.ChangeWeaponforplayer();
                    }
                }
            }
            AudioSource.PlayClipAtPoint(clips[0], manCamera.transform.position);
        }
    }
}
