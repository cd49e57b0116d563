/// <summary>
/// One weapon of the shop's catalogue. tag is the slot it goes into: "SMG", "Pistol" or "Knife".
/// </summary>
public class Items
{
    public int itemId;
    public string itemName;
    public int itemPrice;
    public string itemDescription;
    public string tag;

    public Items(int id, string name, int price, string description, string tag)
    {
        itemId = id;
        itemName = name;
        itemPrice = price;
        itemDescription = description;
        this.tag = tag;
    }
}
