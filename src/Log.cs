using UnityEngine;

/// <summary>
/// Tagged log lines (info, debug, error) written through Debug.Log while logging is enabled.
/// </summary>
public static class Log
{
    private static bool enabled = true;

    public static void setEnabled(bool enabled)
    {
        Log.enabled = enabled;
    }

    public static void i(string tag, string msg)
    {
        write("I", tag, msg);
    }

    public static void d(string tag, string msg)
    {
        write("D", tag, msg);
    }

    public static void e(string tag, string msg)
    {
        write("E", tag, msg);
    }

    private static void write(string level, string tag, string msg)
    {
        if (enabled)
        {
            Debug.Log(level + "/" + tag + ": " + msg);
        }
    }
}
