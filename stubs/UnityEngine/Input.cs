// Part of the Unity engine stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keys pressed this frame; the host presses them with EngineHost.PressKey.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }
}
