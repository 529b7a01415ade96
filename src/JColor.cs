using UnityEngine;

namespace Libs
{
    /// <summary>
    /// Colours of the script: "#RRGGBB" or the names black, white and gray.
    /// </summary>
    public static class JColor
    {
        public static readonly Color WHITE = Color.white;

        /// <summary>
        /// The colour written as color, or fallback when it is missing or not known.
        /// </summary>
        public static Color get(string color, Color fallback)
        {
            if (color == null)
            {
                return fallback;
            }
            switch (color.Trim().ToLower())
            {
                case "black":
                    return Color.black;
                case "white":
                    return Color.white;
                case "gray":
                    return new Color(0.5f, 0.5f, 0.5f);
            }
            Color c;
            return ColorUtility.TryParseHtmlString(color.Trim(), out c) ? c : fallback;
        }
    }
}
