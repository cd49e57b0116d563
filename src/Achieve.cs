/*
 * Keeps one persistent table of kill quests keyed by name and mirrors its changes into
 * PlayerPrefs. Each quest is a Property holding a target count, its progress, an active flag and a
 * reward state. Awake builds the table with default values, and CountA then overwrites them with
 * any saved strings. Start collects the active, unclaimed quests. ProcessQuest adds progress to
 * one quest, CheckQuest and CheckQuestInGame sweep all quests for completion, and claiming a
 * reward deactivates a quest so that ActiveNextQuest can switch on a waiting one.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Achieve : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so code that reads it needs this object's Start to have
    /// run first.
    /// </summary>
    public static Achieve Instance;
    public Dictionary<string, Property> displayProps;
    public Dictionary<string, Property> mProps;
    /// <summary>
    /// The third argument is the target count and the fifth is the starting progress, following how
    /// the Property constructor maps them. Defining a name again replaces the old entry instead of
    /// adding a second one.
    /// </summary>
    public void defineProperty(string theName, string theImage, int theInitialValue, string theaActivationMode, int theValue, string theTags, bool theIsActive, int theReward)
    {
        mProps[theName] = new Property(theName, theImage, theInitialValue, theaActivationMode, theValue, theTags, theIsActive, theReward);
    }
    public void Awake()
    {
        // A copy that comes with a later load of the scene leaves the kept one in place.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(this);
        mProps = new Dictionary<string, Property>();
        // Only the first three quests start active; the others wait for ActiveNextQuest to switch
        // them on.
        defineProperty("killedEnemies", "icon_monster_tim", 200, "Kill 200 enemy ", 0, "Kill", true,0);
        defineProperty("enemy1", "icon_monster_tim", 5, "Kill 5 Purple Infection", 0, "Kill", true, 0);
        defineProperty("Monster_02", "icon_monster_tim", 5, "Kill 5 Green Infection", 0, "Kill", true, 0);
        defineProperty("enemy1_1", "icon_monster_tim", 100, "Kill 100 Purple Infection", 0, "Kill", false, 0);
        defineProperty("Monster_02_1", "icon_monster_tim", 100, "Kill 100 Green Infection", 0, "Kill", false, 0);
        defineProperty("monster05", "icon_monster_tim", 5, "Kill 5 Saw Infection", 0, "Kill", false, 0);
        defineProperty("Monster_03", "icon_monster_tim", 5, "Kill 5 sdsds Infection", 0, "Kill", false, 0);
        defineProperty("monster04", "icon_monster_tim", 5, "Kill 5 sdsdds Infection", 0, "Kill", false, 0);
        // Runs after all defaults are defined, so saved values override them.
        CountA();

    }
    public void Start()
    {
        Instance = this;
        displayProps = new Dictionary<string, Property>();
        LoadALLQuest();

    }

    private void LoadALLQuest()
    {
        displayProps.Clear();
        foreach (KeyValuePair<string, Property> property in mProps)
        {
            // Keeps quests that are active with a reward state of 0 or 1; claimed quests (state 2)
            // and inactive ones are left out.
            if (property.Value.mIsActive && property.Value.mReward<2)
            {
                displayProps.Add(property.Key, property.Value);
            }
        }
    }
    public void CountA()
    {
        foreach (KeyValuePair<string, Property> property in mProps)
        {
            // Each saved field is read only if its key exists, so a first run keeps the defaults.
            // Boolean.Parse reads the "True"/"False" strings that ToString and ReWard write, and
            // it throws on any other text.
            if (PlayerPrefs.HasKey(property.Key))
            {
                // This changes a field of the stored Property and does not replace the dictionary
                // entry, so the enumeration stays valid.
                mProps[property.Key].mIsActive = System.Boolean.Parse(PlayerPrefs.GetString(property.Key));
            }
            if (PlayerPrefs.HasKey(property.Key+"value"))
            {
                mProps[property.Key].mValue = int.Parse(PlayerPrefs.GetString(property.Key + "value")); ;
            }
            if (PlayerPrefs.HasKey(property.Key + "reward"))
            {
                mProps[property.Key].mReward = int.Parse(PlayerPrefs.GetString(property.Key + "reward")); ;
            }
        }
    }
    public void ProcessQuest(string key, int value)
    {
        foreach (KeyValuePair<string, Property> property in mProps)
        {
            // Only an active quest still at reward state 0 takes progress, so completed or claimed
            // quests stop counting.
            if (property.Key.Equals(key) && property.Value.mReward < 1 && property.Value.mIsActive)
            {
                property.Value.mValue += value;
                PlayerPrefs.SetString(property.Key +"value", property.Value.mValue.ToString());
                // For example, enemy1 has a target of 5; at progress 4, ProcessQuest("enemy1", 1)
                // makes it 5, and 5 >= 5 sets the reward state to 1.
                if (property.Value.mValue >= property.Value.mInitialValue)
                {
                    property.Value.mReward = 1;
                    PlayerPrefs.SetString(property.Key + "reward", property.Value.mReward.ToString());
                }
                // Keys are unique, so no other entry can match after this one.
                break;
            }
        }
       // One second later CountA reloads all three fields from PlayerPrefs, which hold the values
       // just written.
       Invoke("CountA", 1);
    }
    public void CheckQuest()
    {
        foreach (KeyValuePair<string, Property> property in mProps)
        {
            // The same completion test as in ProcessQuest, applied to every quest, including
            // progress that was loaded from saved data.
            if (property.Value.mReward < 1 && property.Value.mIsActive && property.Value.mValue >= property.Value.mInitialValue)
            {
                property.Value.mReward = 1;
                PlayerPrefs.SetString(property.Key + "reward", property.Value.mReward.ToString());
            }
        }

    }

    public void CheckQuestInGame()
    {
        foreach (KeyValuePair<string, Property> property in mProps)
        {
            Debug.Log("Checkkey" + property.Key + " isactive = " + property.Value.mIsActive + " value =" + property.Value.mValue + "init " + property.Value.mInitialValue);
            // Same sweep as CheckQuest, but it also logs every quest's state and each completion.
            if (property.Value.mReward < 1 && property.Value.mIsActive && property.Value.mValue >= property.Value.mInitialValue)
            {
                property.Value.mReward = 1;
                Debug.Log("Hoan thanh nhiem vu " + property.Value.mDescription);
                PlayerPrefs.SetString(property.Key + "reward", property.Value.mReward.ToString());
            }
        }
    }

    /// <summary>
    /// Saves the claimed state as ListQuest.ClarmReward does.
    /// </summary>
    public void ReWard(string key)
    {
        // An unknown key throws KeyNotFoundException. Unlike ClarmReward, this does not call
        // ActiveNextQuest or rebuild any list.
        mProps[key].mReward = 2;
        mProps[key].mIsActive = false;
        PlayerPrefs.SetString(key, "False");
        PlayerPrefs.SetString(key + "reward", "2");
    }

    public void ActiveNextQuest()
    {
        foreach (KeyValuePair<string, Property> property in mProps)
        {
            // Activates the first entry in enumeration order that is inactive and not yet
            // completed. If no such entry exists, nothing changes.
            if (property.Value.mReward < 1 && !property.Value.mIsActive)
            {
                mProps[property.Key].mIsActive = true;
                PlayerPrefs.SetString(property.Key, property.Value.mIsActive.ToString());
                break;
            }
        }
    }
    /// <summary>
    /// Unity calls this after a scene load, so quests that reached their targets are marked
    /// complete at that point.
    /// </summary>
    public void OnLevelWasLoaded()
    {
        CheckQuest();
    }
}
