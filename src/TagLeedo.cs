using System.Collections.Generic;

/// <summary>
/// The pages of one generator, in order. Its name only labels it in the generator; the script
/// has no header for it.
/// </summary>
public class TagLeedo
{
    private List<TagPage> list = new List<TagPage>();

    public TagLeedo(string name)
    {
    }

    public void add(TagPage page)
    {
        list.Add(page);
    }

    public void addAll(List<TagPage> pages)
    {
        list.AddRange(pages);
    }

    public List<TagPage> getList()
    {
        return list;
    }
}
