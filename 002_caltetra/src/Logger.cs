using UnityEngine;

/// <summary>
/// The app's log, written to the engine's Debug.
/// </summary>
public static class Logger
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
