using System.Collections.Generic;

/// <summary>
/// One page of a script: its id (name), its kind and its tags in order. Page settings (auto-pass,
/// auto-pile) live in a TagConfig among the tags, so the view finds them like any other tag.
/// </summary>
public class TagPage
{
    private string name;
    private PageType pageType;
    private List<Tag> list = new List<Tag>();

    public TagPage(string name)
        : this(name, PageType.NORMAL)
    {
    }

    public TagPage(string name, PageType pageType)
    {
        this.name = name;
        this.pageType = pageType;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public PageType getPageType()
    {
        return pageType;
    }

    public void add(Tag tag)
    {
        list.Add(tag);
    }

    public void addAll(List<Tag> tags)
    {
        list.AddRange(tags);
    }

    /// <summary>
    /// The page's own list, not a copy.
    /// </summary>
    public List<Tag> getList()
    {
        return list;
    }

    /// <summary>
    /// On entry, when condition holds, go straight on to pageid.
    /// </summary>
    public void setAutoPassPage(string pageid, Condition condition)
    {
        getConfig().withAutoPassPage(pageid, condition);
    }

    public void setAutoPile(bool autoPile)
    {
        getConfig().withAutoPile(autoPile);
    }

    public bool isAutoPile()
    {
        TagConfig config = list.Find(tag => tag is TagConfig) as TagConfig;
        return config != null && config.isAutoPile();
    }

    /// <summary>
    /// Sets a variable when the page shows.
    /// </summary>
    public void addSetvar(string var, string value)
    {
        add(new TagSetVar(var, value));
    }

    public void addAutoNextPage(string pageid, int delay)
    {
        add(new TagAutoNextPage(pageid, delay));
    }

    public bool isNormal()
    {
        return pageType == PageType.NORMAL;
    }

    public bool isNext()
    {
        return pageType == PageType.NEXT;
    }

    public bool isHistory()
    {
        return pageType == PageType.HISTORY;
    }

    public bool isNormalOrHistory()
    {
        return isNormal() || isHistory();
    }

    public bool isNextOrHistory()
    {
        return isNext() || isHistory();
    }

    public bool isNormalOrNext()
    {
        return isNormal() || isNext();
    }

    /// <summary>
    /// The page the error generator makes.
    /// </summary>
    public bool isError()
    {
        return name == "error";
    }

    /// <summary>
    /// A copy with its own tag list (and its own settings), sharing the other tags.
    /// </summary>
    public object clone()
    {
        TagPage copy = (TagPage)MemberwiseClone();
        copy.list = list.ConvertAll(tag => tag is TagConfig config ? config.copy() : tag);
        return copy;
    }

    /// <summary>
    /// The first TagConfig of the page; a new one goes first in the list.
    /// </summary>
    private TagConfig getConfig()
    {
        TagConfig config = list.Find(tag => tag is TagConfig) as TagConfig;
        if (config == null)
        {
            config = new TagConfig();
            list.Insert(0, config);
        }
        return config;
    }

    public override string ToString()
    {
        return name;
    }
}
