// Part of the Unity engine stand-in.
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Colour to and from HTML hex text.
    /// </summary>
    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color)
        {
            return toByte(color.r).ToString("X2") + toByte(color.g).ToString("X2") + toByte(color.b).ToString("X2");
        }

        /// <summary>Reads "#rrggbb" or "#rrggbbaa".</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = Color.white;
            // This stub reads only "#rrggbb" and "#rrggbbaa", while Unity also accepts "#rgb",
            // "#rgba" and colour names such as red.
            if (htmlString == null || !htmlString.StartsWith("#"))
            {
                return false;
            }
            string hex = htmlString.Substring(1);
            if ((hex.Length != 6 && hex.Length != 8)
                || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
            {
                return false;
            }
            if (hex.Length == 6)
            {
                v = (v << 8) | 0xFF;
            }
            color = new Color((v >> 24 & 0xFF) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }

        private static int toByte(float f)
        {
            return Mathf.Clamp(Mathf.RoundToInt(f * 255f), 0, 255);
        }
    }
}
