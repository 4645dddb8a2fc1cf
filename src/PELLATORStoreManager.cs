/*
 * Keeps one manager across scene loads, holding the item list and a store created in Start. Shop
 * buttons call Buy with an id and the store reports back: Grant saves the reward to PlayerPrefs,
 * or ShowWarning opens the current scene's warning panel.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Owns the store and its items and survives scene loads. A later copy hands its scene's warning
/// panel over and removes itself.
/// </summary>
public class PELLATORStoreManager : MonoBehaviour
{
    public static PELLATORStoreManager Instance;

    public bool inited;
    public PELLATORItemBase[] items;
    public GameObject WarningPanel;

    PELLATORStoreBase store;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // The panel passes to the surviving manager, so ShowWarning opens the panel of the
            // scene now loaded rather than one from a scene already unloaded.
            Instance.WarningPanel = WarningPanel;
            Destroy(gameObject);
        }
    }

    void Start()
    {
        store = new PELLATORStoreUIAP();
        store.Init(items);
    }

    public PELLATORItemBase FindItemByID(string id)
    {
        foreach (PELLATORItemBase item in items)
            if (item.id == id)
                return item;
        return null;
    }

    public void UpdateItemInformation(PELLATORItemBase item, string title, string description, string price)
    {
        item.title = title;
        item.description = description;
        item.price = price;
    }

    /// <summary>
    /// For the shop's item buttons.
    /// </summary>
    public void Buy(string id)
    {
        store.Buy(FindItemByID(id), Grant, ShowWarning);
    }

    public void Restore()
    {
        store.Restore();
    }

    void Grant(PELLATORItemBase item)
    {
        // Consumables add their amount to "iterationCount", so buying energy_15 with 3 saved
        // stores 18. Non-consumables set the flag named by their id to 1, for example "Paid".
        if (item.type == ProductType.Consumable)
            PlayerPrefsHelper.SetInt("iterationCount", PlayerPrefsHelper.GetInt("iterationCount", 0) + item.amount);
        else
            PlayerPrefsHelper.SetBool(item.id, true);
    }

    void ShowWarning(PELLATORItemBase item)
    {
        WarningPanel.SetActive(true);
    }
}
