// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Keys (the ones the app and host use).
    /// </summary>
    public enum KeyCode
    {
        Escape = 27
    }
}
