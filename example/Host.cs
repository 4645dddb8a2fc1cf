// The host's commands: click, set, key, wait and show, as the player gives them.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns text lines into engine actions: object lookup by name, UI events and fixed frame steps.
/// </summary>
public static class Host
{
    /// <summary>
    /// One engine step is one sixtieth of a second; Key and Wait advance time in these steps.
    /// </summary>
    public const float FRAME = 1f / 60f;

    public static bool Quit { get { return Engine.QuitRequested; } }

    /// <summary>Starts the game from "menu", with PlayerPrefs kept in the given file (null: as they are).</summary>
    public static void Start(string prefsPath)
    {
        // Engine state is reset before the prefs path is set. Register runs before LoadSceneNow so
        // that "menu" can be found.
        Engine.Reset();
        if (prefsPath != null) PlayerPrefs.FilePath = prefsPath;
        Scenes.Register();
        Engine.LoadSceneNow("menu");
    }

    public static void Stop()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each line is one command. Empty lines do nothing, and unknown words are reported with the
    /// whole line.
    /// </summary>
    public static void Run(string line)
    {
        // The line is split only at the first space, so "set NameInput Bob Smith" gives the
        // command "set" and the argument "NameInput Bob Smith".
        string[] parts = line.Trim().Split(new[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        switch (parts[0])
        {
            case "click": Click(arg); break;
            case "set": Set(arg); break;
            case "key": Key(arg); break;
            // Invariant culture reads "0.5" as half a second whatever the locale. A value that is
            // not a number throws FormatException.
            case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "show": Show(); break;
            case "": break;
            default: Engine.Output("unknown command: " + line); break;
        }
    }

    public static GameObject Find(string name)
    {
        // Returns the first active object with that name in ActiveObjects order, so with duplicate
        // names the later ones cannot be reached.
        foreach (GameObject go in Engine.ActiveObjects())
            if (go.name == name) return go;
        return null;
    }

    static GameObject Target(string name)
    {
        GameObject go = Find(name);
        if (go == null) Engine.Output("no active object " + name);
        return go;
    }

    static void Click(string name)
    {
        GameObject go = Target(name);
        if (go == null) return;
        Engine.Output("click " + name);
        Button button = go.GetComponent<Button>();
        // Listeners run only on an interactable, enabled Button, but the OnClick message is sent
        // to the object either way.
        if (button != null && button.interactable && button.enabled) button.onClick.Invoke();
        go.SendMessage("OnClick");
    }

    static void Set(string arg)
    {
        string[] parts = arg.Split(new[] { ' ' }, 2);
        GameObject go = Target(parts[0]);
        if (go == null) return;
        // The value keeps its inner spaces. Every matching component on the object receives it,
        // and a non-numeric value throws if the object has a progress bar or slider.
        string value = parts.Length > 1 ? parts[1] : string.Empty;
        Engine.Output("set " + parts[0] + " " + value);
        InputField field = go.GetComponent<InputField>();
        if (field != null)
        {
            field.text = value;
            field.onValueChanged.Invoke(value);
            field.onEndEdit.Invoke(value);
        }
        UIPopupList list = go.GetComponent<UIPopupList>();
        if (list != null) list.value = value;
        UIProgressBar bar = go.GetComponent<UIProgressBar>();
        if (bar != null) bar.Move(float.Parse(value, CultureInfo.InvariantCulture));
        Slider slider = go.GetComponent<Slider>();
        if (slider != null)
        {
            slider.value = float.Parse(value, CultureInfo.InvariantCulture);
            slider.onValueChanged.Invoke(slider.value);
        }
    }

    static void Key(string name)
    {
        KeyCode key;
        // Enum.TryParse without the ignoreCase flag matches key names case-sensitively.
        if (!Enum.TryParse(name, out key))
        {
            Engine.Output("unknown key " + name);
            return;
        }
        Input.Press(key);
        // Exactly one frame is stepped after the press.
        Engine.Step(FRAME);
    }

    public static void Wait(float seconds)
    {
        // The number of steps is seconds × 60 rounded, so 0.5 gives 30. Zero or negative waits
        // step nothing, and the loop stops early once quit is requested.
        for (int i = 0; i < Math.Round(seconds / FRAME) && !Engine.QuitRequested; i++)
            Engine.Step(FRAME);
    }

    static void Show()
    {
        foreach (GameObject go in Engine.ActiveObjects())
        {
            Text text = go.GetComponent<Text>();
            // An object holding both a Text and a UILabel prints two lines.
            if (text != null && text.enabled && text.text.Length > 0) Engine.Output(go.name + ": " + text.text);
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled && label.text.Length > 0) Engine.Output(go.name + ": " + label.text);
        }
    }
}
