/*
 * Runs a crafting panel that turns money and three ore counts, all kept in PlayerPrefs, into one
 * of five weapons. OnEnable reloads the stored amounts and shows them against the fixed costs. It
 * shows the create panel until five weapons are made, then the sell panel. CreateWeapon checks the
 * costs, picks a random unowned weapon through AddWeapon, records its code, deducts the costs and
 * reports achievements to HandleArchievement. SellOre turns all ore into money, and Back or
 * HideOObjectSuccess close the panel with Time.timeScale set back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Blacksmith : MonoBehaviour
{
    public static Blacksmith instance;
    private int money;
    private int plasmaOre;
    private int goldOre;
    private int ironOre;
    private int RQGold = 3;
    private int RQPlasma = 1;
    private int RQIron = 5;
    private int RQMoney = 300;
    /// <summary>
    /// Crafts done so far, stored under P_I_CreateWeapon; at 5 ChangeSell swaps in the sell panel
    /// and CreateWeapon refuses.
    /// </summary>
    public int createWeapontimes;
    public GameObject createSuccess;
    public GameObject creatFail;
    /// <summary>
    /// Weapon codes indexed by weapon id minus 1, the same index as GunImage; the chosen code is
    /// appended to the bought list.
    /// </summary>
    public string[] weaponCreate = new string[5];
    List<string> listBoughtShop;
    public Text gold;
    public Text plasma;
    public Text iron;
    public Text textMoney;
    public Text sellPlasmatext;
    public Text sellGoldtext;
    public Text sellIronmatext;
    public Text sumarytext;
    public Sprite[] GunImage;
    public Image Gun;
    public GameObject panelSell;
    public GameObject panelCreate;
    bool isSell;
    public bool isCreate;
    public AudioClip[] clips;
    public Vector3 positionsound;
    public GameObject forcusbutton;
    public EClientGameState achievementID1time;
    public EClientGameState achievementID5time;
    public EClientGameState achievementBanhammer;
    public EClientGameState achievementAllGun;
    HandleArchievement m_StatsAndAchievements;
    /// <summary>
    /// A successful craft clears this, so repeat presses fail until HideOpject, HideOObjectSuccess
    /// or OnEnable set it again.
    /// </summary>
    bool iscraft = true;

    void Awake()
    {
        instance = this;
        this.gameObject.transform.localScale = new Vector3(1, 1, 1);
        this.gameObject.SetActive(false);
    }

	// Use this for initialization
	void Start ()
    {
        createWeapontimes = PlayerPrefs.GetInt("P_I_CreateWeapon");
        this.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }
    List<int> listID = new List<int>() { 1, 2, 3, 4, 5 };

    void OnEnable()
    {
        plasmaOre = PlayerPrefs.GetInt("P_I_PlasmaOre");
        money = PlayerPrefs.GetInt("P_I_Money");
        goldOre = PlayerPrefs.GetInt("P_I_GoldOre");
        ironOre = PlayerPrefs.GetInt("P_I_IronOre");
        // OnEnable runs before Start, so the count is read here too for the first opening.
        createWeapontimes = PlayerPrefs.GetInt("P_I_CreateWeapon");
        UpdateText();
        this.ChangeSell();
        iscraft = true;
        SetInterac(true);
        // Gives child 3 the selection for keyboard or gamepad navigation; the index depends on the
        // child order in the hierarchy.
        EventSystem.current.SetSelectedGameObject(gameObject.transform.GetChild(3).gameObject);
    }
    
    void OnDisable()
    {
        this.HideOpject();
        createSuccess.SetActive(false);
        this.isCreate = false;
    }

    public void ChangeSell()
    {
        // Example: a stored count of 4 keeps the create panel; after the fifth craft the count
        // becomes 5 and the sell panel shows.
        if(createWeapontimes >= 5)
        {
            panelSell.SetActive(true);
            panelCreate.SetActive(false);
        }
        else
        {
            panelSell.SetActive(false);
            panelCreate.SetActive(true);
        }
    }

    public void UpdateText()
    {
        plasmaOre = PlayerPrefs.GetInt("P_I_PlasmaOre");
        money = PlayerPrefs.GetInt("P_I_Money");
        goldOre = PlayerPrefs.GetInt("P_I_GoldOre");
        ironOre = PlayerPrefs.GetInt("P_I_IronOre");
        plasma.text = plasmaOre.ToString() + "/" + RQPlasma.ToString();
        textMoney.text = money.ToString() + "/" + RQMoney;
        gold.text = goldOre.ToString() + "/" + RQGold.ToString();
        iron.text = ironOre.ToString() + "/" + RQIron.ToString();
        sellPlasmatext.text = plasmaOre.ToString();
        sellGoldtext.text = goldOre.ToString();
        sellIronmatext.text = ironOre.ToString();
        // Each ore unit is worth 100, as in SellOre: 1 plasma, 3 gold and 5 iron read 'Sumary :
        // 900'.
        sumarytext.text = "Sumary : " + ((plasmaOre + goldOre + ironOre) * 100).ToString();
        
    }

    public void CreateWeapon()
    {
        isCreate = true;
        AudioSource.PlayClipAtPoint(clips[0], positionsound);
        createWeapontimes = PlayerPrefs.GetInt("P_I_CreateWeapon");
        this.ChangeSell();

        if(money >= RQMoney && plasmaOre >= this.RQPlasma && goldOre >= RQGold && ironOre >= RQIron && createWeapontimes < 5 && iscraft)
        {
            iscraft = false;
            createWeapontimes = createWeapontimes + 1;
            PlayerPrefs.SetInt("P_I_CreateWeapon", createWeapontimes);
            if (createWeapontimes >= 1)
            {
                m_StatsAndAchievements = FindObjectOfType<HandleArchievement>();
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.OnGameStateChange(achievementID1time);
                }
            }
            // achievementID5time is sent on every successful craft, not only the fifth;
            // achievementAllGun is sent only once the count reaches 5.
            if (m_StatsAndAchievements)
            {
                m_StatsAndAchievements.OnGameStateChange(achievementID5time);
            }
            if(m_StatsAndAchievements && createWeapontimes >= 5)
            {
                m_StatsAndAchievements.OnGameStateChange(achievementAllGun);
            }
            // The bought list is read as a '.'-separated string, the new code is appended and the
            // list is written back.
            listBoughtShop = DataShop.ConvertStringToList(PlayerPrefs.GetString("P_S_ListBought"), '.');
            this.listBoughtShop.Add(this.CreateSuccess());
            PlayerPrefs.SetString("P_S_ListBought", DataShop.ConvertListToString(this.listBoughtShop));
            this.createSuccess.SetActive(true);
            // Costs are taken from the stored values, not the cached fields; UpdateText then
            // rereads all four.
            PlayerPrefs.SetInt("P_I_PlasmaOre", PlayerPrefs.GetInt("P_I_PlasmaOre") - this.RQPlasma);
            PlayerPrefs.SetInt("P_I_Money", PlayerPrefs.GetInt("P_I_Money") - this.RQMoney);
            PlayerPrefs.SetInt("P_I_GoldOre", goldOre = PlayerPrefs.GetInt("P_I_GoldOre") - RQGold);
            PlayerPrefs.SetInt("P_I_IronOre", PlayerPrefs.GetInt("P_I_IronOre") - RQIron);
            UpdateText();
            SetInterac(false);
            EventSystem.current.SetSelectedGameObject(createSuccess.transform.GetChild(3).gameObject);
        }
        else
        {
            this.creatFail.SetActive(true);
            EventSystem.current.SetSelectedGameObject(creatFail.transform.GetChild(0).GetChild(1).gameObject);
        }
    }

    void SetInterac(bool isinterac)
    {
        // Fixed path to the create button: child 0, then 2, then 2; reordering the hierarchy
        // changes which object is toggled.
        this.gameObject.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Button>().interactable = isinterac;
    }

    /// <summary>
    /// Closes the failure popup and resets the craft state; OnDisable runs it too, so hiding the
    /// panel always resets that state.
    /// </summary>
    public void HideOpject()
    {
        creatFail.SetActive(false);
        this.isCreate = false;
        iscraft = true;
        SetInterac(true);
    }

    public void HideOObjectSuccess()
    {
        createSuccess.SetActive(false);
        this.isCreate = false;
        iscraft = true;
        AudioSource.PlayClipAtPoint(clips[1], positionsound);
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
        SetInterac(true);
    }

    string CreateSuccess ()
    {
        // AddWeapon returns a weapon id from 1 to 5 while one is unowned, and subtracting 1 gives
        // the array index 0 to 4.
        int id = (this.AddWeapon() - 1);
        this.ChangeImageGun(id);
      
        if(weaponCreate[id] == "303")
        {
            m_StatsAndAchievements = FindObjectOfType<HandleArchievement>();
            if (m_StatsAndAchievements)
            {
                m_StatsAndAchievements.OnGameStateChange(achievementBanhammer);
            }
        }
        return weaponCreate[id];
    }

    public void ChangeImageGun(int id)
    {
        this.Gun.sprite = this.GunImage[id];
    }

   

    bool checkExit(int id)
    {
        if(listID.Exists(element => element == id))
        {
            listID.Remove(id);
            return true;

        }
        return false;
    }

    int AddWeapon ()
    {
        // Collects each id whose P_I_n key is absent at the front of IDs, with j counting them,
        // then picks one uniformly. Example: with P_I_1 and P_I_3 stored, IDs starts 2, 4, 5, j is
        // 3 and Random.Range(0, 3) picks index 0, 1 or 2.
        int j = 0;
        int[] IDs = new int[5];
        if (!PlayerPrefs.HasKey("P_I_1"))
        {
            IDs[j] = 1;
            j++;
        }
        if (!PlayerPrefs.HasKey("P_I_2"))
        {
            IDs[j] = 2;
            j++;
        }
        if (!PlayerPrefs.HasKey("P_I_3"))
        {
            IDs[j] = 3;
            j++;
        }
        if (!PlayerPrefs.HasKey("P_I_4"))
        {
            IDs[j] = 4;
            j++;
        }
        if (!PlayerPrefs.HasKey("P_I_5"))
        {
            IDs[j] = 5;
            j++;
        }
        int id;
        if(j>0)
        {
            id = IDs[UnityEngine.Random.Range(0, j)];
        }
        else
        {
            id = -1;
        }
        // Writing the key marks the id as owned, so later calls skip it.
        PlayerPrefs.SetInt("P_I_" + id.ToString(), id);
        return id;
    }

    public void SellOre()
    {
        AudioSource.PlayClipAtPoint(clips[0], positionsound);
        plasmaOre = PlayerPrefs.GetInt("P_I_PlasmaOre");
        goldOre = PlayerPrefs.GetInt("P_I_GoldOre");
        ironOre = PlayerPrefs.GetInt("P_I_IronOre");
        money = PlayerPrefs.GetInt("P_I_Money");
        // Example: 2 plasma, 1 gold and 4 iron add 700 to the stored money, then all three ores
        // reset to 0.
        money += (plasmaOre + goldOre + ironOre) * 100;
        PlayerPrefs.SetInt("P_I_Money", money);
        PlayerPrefs.SetInt("P_I_PlasmaOre", 0);
        PlayerPrefs.SetInt("P_I_GoldOre", 0);
        PlayerPrefs.SetInt("P_I_IronOre", 0);
        UpdateText();
    }

    public void Back()
    {
        AudioSource.PlayClipAtPoint(clips[1], positionsound);
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
    }
}
