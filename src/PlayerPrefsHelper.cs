using UnityEngine;

/// <summary>
/// Reads and writes the same PlayerPrefs entries as the scripts that call PlayerPrefs directly;
/// bools are stored as 1 and 0.
/// </summary>
public static class PlayerPrefsHelper
{
    public static int GetInt(string key, int def) { return PlayerPrefs.GetInt(key, def); }
    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    public static float GetFloat(string key, float def) { return PlayerPrefs.GetFloat(key, def); }
    public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
    public static string GetString(string key, string def) { return PlayerPrefs.GetString(key, def); }
    public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
    public static bool GetBool(string key) { return PlayerPrefs.GetInt(key, 0) == 1; }
    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
    public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
}
