// Stand-in for measuring with the real font: a plain per-character estimate.
/// <summary>
/// Measures text with a plain per-character estimate: a wide (CJK, Hangul, full-width) character is
/// one font size wide, any other character half of it.
/// </summary>
public class StringWidthProviderObject : Scenegleton<StringWidthProviderObject>
{
    public float getStringWidth(string text, int fontSize)
    {
        float width = 0;
        foreach (char c in text)
        {
            width += c >= '\u2E80' ? fontSize : fontSize * 0.5f;
        }
        return width;
    }

    /// <summary>
    /// Height of the text wrapped at width: the line count times fontSize times lineSpacing.
    /// </summary>
    public float getStringHeight(string text, int fontSize, float lineSpacing, int width)
    {
        int lines = System.Math.Max(1, (int)System.Math.Ceiling(getStringWidth(text, fontSize) / width));
        return lines * fontSize * lineSpacing;
    }
}
