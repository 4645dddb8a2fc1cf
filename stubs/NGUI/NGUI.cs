// Replacement of the NGUI widgets the scripts use: widgets that hold their values, the progress
// bar and popup list with their change delegates, the scale and position tweeners, the event
// trigger type, and Localization, which reads Resources/Localization.csv beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public void ResetAndUpdateAnchors() { }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    float fill = 1f;
    public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget { }

public class UIEventTrigger : MonoBehaviour { }

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray()) d.callback();
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;
    public UIWidget foregroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float current01;

    /// <summary>Setting it from code runs no delegates; the user's move does (Move).</summary>
    public float value { get { return current01; } set { current01 = Mathf.Clamp01(value); } }

    public void ForceUpdate() { }

    /// <summary>The user moves the bar: the value changes and onChange runs.</summary>
    public void Move(float to)
    {
        value = to;
        current = this;
        EventDelegate.Execute(onChange);
        current = null;
    }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string selection;

    /// <summary>Setting the value makes this list current and runs onChange.</summary>
    public string value
    {
        get { return selection; }
        set
        {
            selection = value;
            UIPopupList previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

/// <summary>Plays from its start to its end over duration while enabled, on unscaled time, then disables itself.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;
    bool forward = true;

    protected abstract void Apply(float t);

    void Update()
    {
        factor = Mathf.Clamp01(factor + (forward ? 1 : -1) * Time.unscaledDeltaTime / Math.Max(duration, 1e-5f));
        Apply(factor);
        if (forward ? factor >= 1f : factor <= 0f) enabled = false;
    }

    public void PlayForward() { forward = true; enabled = true; }
    public void PlayReverse() { forward = false; enabled = true; }

    public void ResetToBeginning()
    {
        factor = forward ? 0f : 1f;
        Apply(factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

/// <summary>The string table: a KEY column, then one column a language, named in the header.</summary>
public static class Localization
{
    static string[] languages;
    static Dictionary<string, string[]> table;
    static string currentLanguage;

    static void Load()
    {
        if (table != null) return;
        table = new Dictionary<string, string[]>();
        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
        string[] header = lines[0].Split(',');
        languages = new string[header.Length - 1];
        Array.Copy(header, 1, languages, 0, languages.Length);
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split(',');
            if (cells.Length > 1) table[cells[0]] = cells;
        }
        currentLanguage = languages[0];
    }

    public static string[] knownLanguages { get { Load(); return languages; } }

    public static string language
    {
        get { Load(); return currentLanguage; }
        set { Load(); if (Array.IndexOf(languages, value) >= 0) currentLanguage = value; }
    }

    public static bool Exists(string key) { Load(); return table.ContainsKey(key); }

    public static string Get(string key)
    {
        Load();
        int column = Array.IndexOf(languages, currentLanguage) + 1;
        return table.TryGetValue(key, out string[] cells) && column < cells.Length ? cells[column] : key;
    }
}
