/// <summary>
/// The current language's strings, from the table that NGUI's Localization loads.
/// </summary>
public static class Localizator
{
    public static bool HasString(string key)
    {
        return Localization.Exists(key);
    }

    public static string GetString(string key)
    {
        return Localization.Get(key);
    }
}
