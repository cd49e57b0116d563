using System.Collections.Generic;

/// <summary>
/// The shop's catalogue and the saved bought list, which keeps each id followed by a dot
/// ("301.201.101.").
/// </summary>
public class DataShop
{
    /// <summary>
    /// 1xx go into the SMG slot, 2xx the Pistol slot, 3xx the Knife slot. 101, 201 and 301 are the
    /// starting loadout. 110, 111, 112 to 115 and 303 are special: the shop only wears them once a
    /// mission or the blacksmith has given them, so they carry no price.
    /// </summary>
    static readonly List<Items> listItems = new List<Items>()
    {
        new Items(101, "SMG", 0, "The starting submachine gun.", "SMG"),
        new Items(102, "Gun 102", 100, "A main gun.", "SMG"),
        new Items(103, "Gun 103", 200, "A main gun.", "SMG"),
        new Items(104, "Gun 104", 300, "A main gun.", "SMG"),
        new Items(105, "Gun 105", 400, "A main gun.", "SMG"),
        new Items(106, "Gun 106", 500, "A main gun.", "SMG"),
        new Items(107, "Gun 107", 600, "A main gun.", "SMG"),
        new Items(108, "Gun 108", 700, "A main gun.", "SMG"),
        new Items(109, "Tactical Shotgun", 800, "A shotgun.", "SMG"),
        new Items(110, "Gun 110", 0, "Needs a mission or crafting.", "SMG"),
        new Items(111, "Plasma Rifle", 0, "Needs a mission or crafting.", "SMG"),
        new Items(112, "Gun 112", 0, "Needs a mission or crafting.", "SMG"),
        new Items(113, "Gun 113", 0, "Needs a mission or crafting.", "SMG"),
        new Items(114, "Gun 114", 0, "Needs a mission or crafting.", "SMG"),
        new Items(115, "Gun 115", 0, "Needs a mission or crafting.", "SMG"),
        new Items(116, "Autoshotgun", 1500, "An automatic shotgun.", "SMG"),
        new Items(117, "Socolala Shotgun", 1600, "A shotgun.", "SMG"),
        new Items(201, "Pistol", 0, "The starting pistol.", "Pistol"),
        new Items(301, "Knife", 0, "The starting knife.", "Knife"),
        new Items(303, "Banhammer", 0, "A hammer made by the blacksmith.", "Knife"),
    };

    public static List<string> ConvertStringToList(string str, char separator)
    {
        List<string> list = new List<string>();
        foreach (string s in str.Split(separator))
        {
            if (s != "")
            {
                list.Add(s);
            }
        }
        return list;
    }

    public static string ConvertListToString(List<string> list)
    {
        string str = "";
        foreach (string s in list)
        {
            str += s + ".";
        }
        return str;
    }

    public static bool CheckExitItem(List<string> list, string name)
    {
        return list.Contains(name);
    }

    public static Items GetByID(int id)
    {
        foreach (Items item in listItems)
        {
            if (item.itemId == id)
            {
                return item;
            }
        }
        return null;
    }

    public static List<Items> GetListInventory(List<string> list)
    {
        List<Items> items = new List<Items>();
        foreach (string s in list)
        {
            Items item = GetByID(int.Parse(s));
            if (item != null)
            {
                items.Add(item);
            }
        }
        return items;
    }
}
