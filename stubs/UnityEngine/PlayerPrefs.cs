// Part of the Unity engine stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Saved settings, kept in memory.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }
    }
}
