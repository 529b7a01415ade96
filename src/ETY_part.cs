using System.Collections.Generic;

/// <summary>
/// One morpheme of an etymology: its text and meaning, narration, Chinese character, image and
/// related words.
/// </summary>
public class ETY_part
{
    public string entry;
    public string meaning;
    public ETY_infos ety_infos = new ETY_infos();
    public ETY_chineses ety_chineses;
    public ImageData ety_multi;
    public List<ETY_sibling> ety_siblings = new List<ETY_sibling>();

    public string getEntry()
    {
        return entry;
    }
}
