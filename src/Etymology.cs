using System.Collections.Generic;

/// <summary>
/// The etymology of a word: a summary and its morpheme parts (left part first).
/// </summary>
public class Etymology
{
    public ETY_summary ety_summary;
    public List<ETY_part> ety_parts = new List<ETY_part>();
}
