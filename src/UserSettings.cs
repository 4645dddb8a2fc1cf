using System;

/// <summary>
/// Sound and music settings, kept in PlayerPrefs. Volumes run from 0 to 1 and default to 1.
/// </summary>
public static class UserSettings
{
    /// <summary>
    /// Raised when SoundEnabled changes to a new value.
    /// </summary>
    public static event Action SoundChanged;

    public static float SoundVolume
    {
        get { return PlayerPrefsHelper.GetFloat("SoundVolume", 1f); }
    }

    public static float MusicVolume
    {
        get { return PlayerPrefsHelper.GetFloat("MusicVolume", 1f); }
    }

    public static bool SoundEnabled
    {
        get { return PlayerPrefsHelper.GetInt("SoundEnabled", 1) == 1; }
        set
        {
            if (value == SoundEnabled)
                return;
            PlayerPrefsHelper.SetBool("SoundEnabled", value);
            if (SoundChanged != null)
                SoundChanged();
        }
    }

    /// <summary>
    /// Saves the volume and raises nothing, so a SoundChanged handler may call it.
    /// </summary>
    public static void SetSoundVolume(float volume)
    {
        PlayerPrefsHelper.SetFloat("SoundVolume", volume);
    }
}
