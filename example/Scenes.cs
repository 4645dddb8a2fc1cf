// The three scenes, built in code as the game's scenes hold them: the objects the scripts link,
// the links, the inspector numbers, and the UI buttons wired to the scripts' handlers. Art
// (sprites, materials, clips, fonts) is blank named placeholders; Fill gives every object field
// that a scene leaves empty a new object of its own, as a scene would.
using System;
using System.Collections.Generic;
using System.Reflection;
using Stores;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public static partial class Scenes
{
    /// <summary>
    /// Clip names for every SoundPlayer. Play matches a clip by its exact name, so a name not
    /// listed here makes that call play nothing.
    /// </summary>
    static readonly string[] Clips = { "wrong", "loose", "win", "timer", "rope stretch 3", "downfall", "ads kill", "bonuse", "click" };

    /// <summary>
    /// Maps scene names to builders; "game" and "gameMulti" differ only in the flag passed to Game.
    /// Because of the null check, only the first call creates the ForcePause object.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("menu", Menu);
        Engine.RegisterScene("game", () => Game(false));
        Engine.RegisterScene("gameMulti", () => Game(true));
        if (ForcePauseObject == null)
        {
            ForcePauseObject = new GameObject("ForcePause");
            ForcePauseObject.AddComponent<ForcePause>();
        }
    }

    /// <summary>Loaded once at boot: ForcePause keeps itself across scene loads.</summary>
    static GameObject ForcePauseObject;

    // ---- helpers ----

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Listeners are added in the order given, so one click runs them in that order.
    /// </summary>
    static GameObject Btn(string name, Transform parent, bool active, params UnityAction[] onClick)
    {
        GameObject go = Ui(name, parent, active);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        foreach (UnityAction a in onClick) b.onClick.AddListener(a);
        return go;
    }

    /// <summary>A button with the two TweenScale of AnimationButton: index 0 presses, index 1 resets.</summary>
    static GameObject Pressable(string name, Transform parent, bool active, params UnityAction[] onClick)
    {
        GameObject go = Btn(name, parent, active, onClick);
        TweenScale press = go.AddComponent<TweenScale>();
        press.to = new Vector3(0.9f, 0.9f, 0.9f);
        press.duration = 0.1f;
        TweenScale reset = go.AddComponent<TweenScale>();
        // Reset starts from the press size, so changing press.to moves both ends of the press and
        // release.
        reset.from = press.to;
        reset.duration = 0.1f;
        return go;
    }

    static T Named<T>(string name) where T : UnityEngine.Object, new()
    {
        T asset = new T();
        asset.name = name;
        return asset;
    }

    static GameObject[] Children(Transform parent, string prefix, int count, bool active)
    {
        GameObject[] list = new GameObject[count];
        // Names count from 1: prefix "Star" with count 3 gives Star1, Star2 and Star3.
        for (int i = 0; i < count; i++) list[i] = Ui(prefix + (i + 1), parent, active);
        return list;
    }

    static SoundPlayer Sounds(GameObject go)
    {
        SoundPlayer player = go.AddComponent<SoundPlayer>();
        player.Source = go.AddComponent<AudioSource>();
        player.Clips = Array.ConvertAll(Clips, c => Named<AudioClip>(c));
        return player;
    }

    static PELLATORStoreManager Store(GameObject warningPanel)
    {
        // Made at the root. PELLATORStoreManager's Awake keeps the first one; a later copy hands
        // over its warning panel and destroys itself.
        PELLATORStoreManager store = Obj("PELLATORStoreManager", null).AddComponent<PELLATORStoreManager>();
        store.WarningPanel = warningPanel;
        // Order matches ItemIds. Consumables carry their energy amount; non-consumables carry 0
        // because Grant sets a flag named by the id instead.
        store.items = new[]
        {
            Item(ItemIds[0], ProductType.Consumable, 5),
            Item(ItemIds[1], ProductType.Consumable, 15),
            Item(ItemIds[2], ProductType.Consumable, 30),
            Item(ItemIds[3], ProductType.NonConsumable, 0),
            Item(ItemIds[4], ProductType.NonConsumable, 0),
        };
        return store;
    }

    static PELLATORItemBase Item(string id, ProductType type, int amount)
    {
        // The Google Play id is the lowercase id: "InfinityEnergy" gives "infinityenergy".
        return new PELLATORItemBase { id = id, idGooglePlay = id.ToLowerInvariant(), type = type, amount = amount };
    }

    /// <summary>
    /// Paired by index with ItemIds. ShopItems reads both for indexes 0 to 4, so each needs five
    /// entries.
    /// </summary>
    static readonly string[] ItemNames = { "OneLife", "TwoLife", "ThreeLife", "FourLife", "FiveLife" };
    static readonly string[] ItemIds = { "energy_5", "energy_15", "energy_30", "InfinityEnergy", "Paid" };

    /// <summary>The shop's five purchase items, hidden until the panels open.</summary>
    static GameObject[] ShopItems(Transform shop)
    {
        GameObject[] items = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // A new variable on each pass gives every click handler its own id. Reading ItemIds[i]
            // inside the lambda would see i at 5 after the loop ends and fail.
            string id = ItemIds[i];
            // Buy goes through the static Instance at click time, so the surviving manager handles
            // the click even after this scene's own copy was destroyed.
            items[i] = Btn(ItemNames[i], shop, false, () => PELLATORStoreManager.Instance.Buy(id));
        }
        Btn("RestoreButton", shop, true, () => PELLATORStoreManager.Instance.Restore());
        return items;
    }

    /// <summary>Gives each empty object field of the scene's scripts a new object named after the field.</summary>
    static void Fill()
    {
        // Only null fields are filled, so links set while building the scene are kept.
        foreach (GameObject go in Engine.AllObjects())
            foreach (Component c in go.GetComponents<MonoBehaviour>())
                FillFields(c);
    }

    static void FillFields(Component c)
    {
        Assembly engine = typeof(GameObject).Assembly;
        // Climbs from the script's class through its base classes and stops at the first class in
        // the engine's assembly, so MonoBehaviour's own fields are never filled. DeclaredOnly
        // reads each class's fields once.
        for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // Read-only fields, fields marked HideInInspector and fields already set are left
                // alone.
                if (f.IsInitOnly || f.IsDefined(typeof(HideInInspector)) || f.GetValue(c) != null) continue;
                Type ft = f.FieldType;
                // A GameObject field gets an inactive child named after it: a field WarningPanel
                // gives a hidden child "WarningPanel". A Transform field gets an active child's
                // transform, and an engine component field gets a child carrying that component. A
                // field typed as one of the game's scripts stays null.
                if (ft == typeof(GameObject))
                    f.SetValue(c, Ui(f.Name, c.transform, false));
                else if (ft == typeof(Transform) || ft == typeof(RectTransform))
                    f.SetValue(c, Ui(f.Name, c.transform).transform);
                else if (typeof(Component).IsAssignableFrom(ft) && ft.Assembly == engine)
                    f.SetValue(c, Ui(f.Name, c.transform).AddComponent(ft));
                else if (typeof(UnityEngine.Object).IsAssignableFrom(ft) && ft.Assembly == engine)
                {
                    // Other engine objects, such as sprites or materials, are made through their
                    // parameterless constructor. Fields of any other type are not touched.
                    UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(ft);
                    asset.name = f.Name;
                    f.SetValue(c, asset);
                }
            }
        }
    }
}
