/// <summary>
/// Where a click (or a sound's end) leads: a page id, an optional delay in ms, and for the paging
/// arrows the group whose members they page.
/// </summary>
public class NextPage
{
    private string pageid;
    private int? delay;
    private string targetGroup;

    public NextPage(string pageid)
    {
        this.pageid = pageid;
    }

    public NextPage(string pageid, int delay, string targetGroup)
    {
        this.pageid = pageid;
        this.delay = delay;
        this.targetGroup = targetGroup;
    }

    public string getPageid()
    {
        return pageid;
    }

    public bool isTargetGroup(string pageid, string group)
    {
        return this.pageid == pageid && targetGroup == group;
    }

    /// <summary>
    /// Writes the page id as the attribute named name, the delay and group as name + "delay" and
    /// name + "group" when they were given.
    /// </summary>
    public void writeAttributes(TagWriter writer, string name)
    {
        writer.attribute(name, pageid);
        writer.attribute(name + "delay", delay);
        writer.attribute(name + "group", targetGroup);
    }
}
