/*
 * A static string key-value wrapper over PlayerPrefs. put saves to disk after every write, and get
 * returns the stored string, which is empty when the key is absent.
 */
using UnityEngine;


public class StStorageLocal
{
    public static void put(string key,string value)
    {
        PlayerPrefs.SetString(key,value);
        PlayerPrefs.Save();
    }

    public static string get(string key)
    {
        string content = PlayerPrefs.GetString(key);
        if (! string.IsNullOrEmpty(content))
        {
            return content;
        }

        return content;
    }


    public static bool exist(string key)
    {
        return PlayerPrefs.HasKey(key);
    }
}
