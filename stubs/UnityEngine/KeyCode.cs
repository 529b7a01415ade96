// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Keys (the ones the app and host use).
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32
    }
}
