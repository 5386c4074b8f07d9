using UnityEngine;

/// <summary>
/// Switchable log front end: nothing is written while enableLog is off; a colour tints the line.
/// </summary>
public static class Debugger
{
    public static bool enableLog = true;

    public static void Log(object message)
    {
        if (enableLog)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// color is a hex colour such as "#00ff00"; the '#' may be left out.
    /// </summary>
    public static void Log(object message, string color)
    {
        if (enableLog)
        {
            if (!color.StartsWith("#"))
            {
                color = "#" + color;
            }
            Debug.Log("<color=" + color + ">" + message + "</color>");
        }
    }

    public static void LogWarning(object message)
    {
        if (enableLog)
        {
            Debug.LogWarning(message);
        }
    }

    /// <summary>
    /// Errors are written even while enableLog is off.
    /// </summary>
    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
