using UnityEngine;

/// <summary>
/// One item of a shop category. Shoes use ItemShoes2 for the second shoe's model.
/// </summary>
[System.Serializable]
public class Buyable_Items
{
    public string Item_Name;
    public int Price;
    public Texture Texture;
    public GameObject Item;
    public GameObject ItemShoes2;
    public bool isBought;
}
