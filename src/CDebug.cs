using UnityEngine;

/// <summary>
/// The game's log calls, passed on to Debug.
/// </summary>
public static class CDebug
{
    public static void Log(string message, Object context)
    {
        Debug.Log(message, context);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
