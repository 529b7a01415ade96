/// <summary>
/// The view of a page's config tag: answers the page's auto-pass target.
/// </summary>
public class TagConfigObject : TagObject
{
    private TagConfig tagConfig;

    public TagConfigObject Init(TagConfig tagConfig)
    {
        this.tagConfig = tagConfig;
        return this;
    }

    public override Tag getTag()
    {
        return tagConfig;
    }

    /// <summary>
    /// The auto-pass target when its condition holds now, else null.
    /// </summary>
    public string getAutoPassPage()
    {
        if (tagConfig == null || tagConfig.getAutoPassPage() == null)
        {
            return null;
        }
        return TagPlayer.getInstance().isOK(tagConfig.getAutoPassCondition()) ? tagConfig.getAutoPassPage() : null;
    }
}
