using System;
using UnityEngine;

/// <summary>
/// The menu scene's controller: it announces the end of its start, closes the sub-panels and
/// switches the sound on and off.
/// </summary>
public class NMenu : MonoBehaviour
{
    public static NMenu Instance;

    /// <summary>
    /// Raised once, at the end of Start.
    /// </summary>
    public event Action OnInitComplete;

    public GameObject SettingsPanel;
    public GameObject LevelPanel;
    public GameObject SoundEnabledButton;
    public GameObject SoundDisabledButton;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Start()
    {
        ShowSoundButtons();
        if (OnInitComplete != null)
            OnInitComplete();
    }

    /// <summary>
    /// Closes the settings and levels panels, back to the main screen.
    /// </summary>
    public void OnBackButton_Click()
    {
        SettingsPanel.SetActive(false);
        LevelPanel.SetActive(false);
    }

    /// <summary>
    /// The "sound on" button was pressed: the sound goes off.
    /// </summary>
    public void OnSoundEnabledButton_Click()
    {
        UserSettings.SoundEnabled = false;
        ShowSoundButtons();
    }

    public void OnSoundDisabledButton_Click()
    {
        UserSettings.SoundEnabled = true;
        ShowSoundButtons();
    }

    void ShowSoundButtons()
    {
        SoundEnabledButton.SetActive(UserSettings.SoundEnabled);
        SoundDisabledButton.SetActive(!UserSettings.SoundEnabled);
    }
}
