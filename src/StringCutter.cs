using System.Collections.Generic;

/// <summary>
/// Cuts a long line in two for display.
/// </summary>
public static class StringCutter
{
    /// <summary>
    /// One piece when the text fits maxLen, else two trimmed halves split at the space nearest the
    /// middle (at the middle when there is no space). Null gives null.
    /// </summary>
    public static List<string> cutInHalfIfLong(string text, int maxLen)
    {
        if (text == null)
        {
            return null;
        }
        if (text.Length <= maxLen)
        {
            return new List<string> { text };
        }
        int middle = text.Length / 2;
        int cut = middle;
        for (int d = 0; d < middle; d++)
        {
            if (text[middle - d] == ' ') { cut = middle - d; break; }
            if (middle + d < text.Length && text[middle + d] == ' ') { cut = middle + d; break; }
        }
        return new List<string> { text.Substring(0, cut).Trim(), text.Substring(cut).Trim() };
    }
}
