/// <summary>
/// Text helpers for the script: a literal replace-all and the morpheme strings of the etymology
/// tab titles.
/// </summary>
public static class FlashXmlFunc
{
    /// <summary>
    /// Replaces every occurrence of find literally (no pattern; "$" is plain text); a null repl
    /// removes it.
    /// </summary>
    public static string replaceAll(string src, string find, string repl)
    {
        return src.Replace(find, repl);
    }

    /// <summary>
    /// The left morpheme's text (the first part's entry).
    /// </summary>
    public static string getLeftMorXml(string entry, string part0Entry, string part1Entry, bool flag)
    {
        return part0Entry;
    }

    /// <summary>
    /// The right morpheme's text (the second part's entry).
    /// </summary>
    public static string getRightMorXml(string entry, string part0Entry, string part1Entry, bool flag)
    {
        return part1Entry;
    }
}
