/*
 * Quest list screen logic that shares Achieve's quest table and lets the player claim a completed
 * quest's reward, after which it activates the next quest and rebuilds the list of active,
 * unclaimed quests.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ListQuest : MonoBehaviour
{
    Dictionary<string, Property> props;
    private Dictionary<string, Property> displayProps;
    public AudioClip clip;
    // Use this for initialization
    void Awake()
    {
        props = new Dictionary<string, Property>();
        // Holds the same dictionary object as Achieve, so changes made on either side are visible
        // to both. Achieve.Instance must already be set by Achieve.Start, or this line throws.
        props = Achieve.Instance.mProps;
        displayProps = new Dictionary<string, Property>();
        LoadALLQuest();
        LoadQuest();
    }

    void Start()
    {



    }
    void OnEnable()
    {
        LoadQuest();
    }
    void OnDisable()
    {
    }

    void LoadALLQuest()
    {
        displayProps.Clear();
        foreach (KeyValuePair<string, Property> property in props)
        {
            // Same filter as Achieve.LoadALLQuest: active quests whose reward state is below 2.
            if (property.Value.mIsActive && property.Value.mReward<2)
            {
                displayProps.Add(property.Key, property.Value);
            }
        }
    }

   
    void LoadQuest()
    {
        Debug.Log(displayProps.Count);
        int i = 0;
        foreach (KeyValuePair<string, Property> property in displayProps)
        {
            if (displayProps.Count >i)
            {
               
            }
            i++;

        }
      
    }

    /// <summary>
    /// The label's text must be a quest key; any other text throws KeyNotFoundException.
    /// </summary>
    public void ClarmReward(Text key)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
        Achieve.Instance.mProps[key.text].mReward = 2;
        Achieve.Instance.mProps[key.text].mIsActive = false;
        // Writes the same strings that CountA parses back, so the claimed state survives a
        // restart.
        PlayerPrefs.SetString(key.text, "False");
        PlayerPrefs.SetString(key.text+"reward", "2");
        // Switches on one waiting quest before the list is rebuilt, so the new quest appears in
        // the refreshed list.
        Achieve.Instance.ActiveNextQuest();
        LoadALLQuest();
        LoadQuest();
        

    }
}

public class Property
{
    public string mName;
    public string mImage;
    public int mValue;
    public string mDescription;
    public int mActivationValue;
    public int mInitialValue;
    public bool mIsActive;
    public string mtag;
    public int mlevel;
    /// <summary>
    /// 0 means in progress, 1 means completed but not claimed, and 2 means claimed; the checks
    /// elsewhere rely on this order through the &lt; 1 and &lt; 2 tests.
    /// </summary>
    public int mReward;
    /// <summary>
    /// The third argument becomes the target mInitialValue, and the fifth fills both
    /// mActivationValue and the current progress mValue. For example, ("enemy1", ..., 5, ..., 0,
    /// ...) starts at 0 of 5.
    /// </summary>
    public Property(string _Name, string _Image, int _Value, string _Desctiption, int _ActivationValue, string _Tag, bool _IsActive,int _Reward)
    {
        mName = _Name;
        mImage = _Image;
        mDescription = _Desctiption;
        mActivationValue = _ActivationValue;
        mInitialValue = _Value;
        mIsActive = _IsActive;
        mReward=_Reward;
        mtag = _Tag;
        mValue = _ActivationValue;
    }
   
}
