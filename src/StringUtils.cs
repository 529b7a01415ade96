using System.Globalization;
using System.Text;

/// <summary>
/// String helpers: literal replace, colour markup for marked words, and number parsing with a
/// default.
/// </summary>
public static class StringUtils
{
    public static string replaceAll(string src, string find, string repl)
    {
        return src.Replace(find, repl);
    }

    /// <summary>
    /// Wraps each marker-enclosed span in a colour tag: "a ^b^ c" with '^' gives
    /// "a &lt;color=COLOR&gt;b&lt;/color&gt; c". An unclosed marker is kept as it is.
    /// </summary>
    public static string SetColorTag(string text, char marker, string color)
    {
        if (text == null)
        {
            return null;
        }
        string[] parts = text.Split(marker);
        StringBuilder sb = new StringBuilder(parts[0]);
        for (int i = 1; i < parts.Length; i++)
        {
            if (i % 2 == 0)
            {
                sb.Append(parts[i]);
            }
            else if (i == parts.Length - 1)
            {
                sb.Append(marker).Append(parts[i]);
            }
            else
            {
                sb.Append("<color=").Append(color).Append('>').Append(parts[i]).Append("</color>");
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// The number in str, or def when str is null or not a number.
    /// </summary>
    public static int parseInt(string str, int def)
    {
        int value;
        return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : def;
    }

    public static float parseFloat(string str, float def)
    {
        float value;
        return float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : def;
    }

    public static float parseFlo(string str, float def)
    {
        return parseFloat(str, def);
    }
}
