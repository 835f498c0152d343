using UnityEngine;

/// <summary>
/// Log helpers for code and Lua, written onto UnityEngine.Debug.
/// </summary>
public class Debuger
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
        Debug.LogError(string.Format(format, args));
    }
}
