using UnityEngine.Purchasing;

/// <summary>
/// An item of the in-app store. A consumable adds amount energy; a non-consumable sets the flag
/// named by its id ("InfinityEnergy", "Paid").
/// </summary>
[System.Serializable]
public class PELLATORItemBase
{
    public string id;
    public string idGooglePlay;
    public ProductType type;
    public int amount;

    public string title;
    public string description;
    public string price;
}
