/// <summary>
/// Moves on to a page by itself, delay ms after the page shows.
/// </summary>
public class TagAutoNextPage : Tag
{
    private string pageid;
    private int? delay;

    public TagAutoNextPage(string pageid)
    {
        this.pageid = pageid;
    }

    public TagAutoNextPage(string pageid, int delay)
    {
        this.pageid = pageid;
        this.delay = delay;
    }

    public override string getElementName()
    {
        return "autonextpage";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("pageid", pageid);
        writer.attribute("delay", delay);
        base.writeAttributes(writer);
    }

    public string getPageid()
    {
        return pageid;
    }

    /// <summary>
    /// 0 when no delay was given.
    /// </summary>
    public int getDelay()
    {
        return delay ?? 0;
    }
}
