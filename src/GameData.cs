using UnityEngine;

/// <summary>
/// App-wide state: the demo part to start in and the full-screen waiting notice (written to the log).
/// </summary>
public static class GameData
{
    /// <summary>0 starts at the intro; any other value starts the demo part at ScreenLearnLoading.</summary>
    public static int demoPartIdx;

    public static void setFullNotice(string msg)
    {
        Debug.Log("FullNotice: " + msg);
    }

    public static void removeFullNotice()
    {
        Debug.Log("FullNotice removed");
    }

    public static void setUserId(string id)
    {
    }
}
