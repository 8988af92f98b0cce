/// <summary>
/// Plain data record: the constructor copies every argument into a public field unchanged, with no
/// checks, and ItemType has a single value, Consumible.
/// </summary>
public class Item
{
    public string itemName;
    public int itemID;
    public string itemDesc;
    public int itemPower;
    public int itemSpeed;
    public int itemValue;
    public ItemType itemType;

    public enum ItemType
    {
        Consumible
    }

    public Item(string itemName, int itemID, string itemDesc, int itemPower, int itemSpeed, int itemValue, ItemType itemType)
    {
        this.itemName = itemName;
        this.itemID = itemID;
        this.itemDesc = itemDesc;
        this.itemPower = itemPower;
        this.itemSpeed = itemSpeed;
        this.itemValue = itemValue;
        this.itemType = itemType;
    }
}
