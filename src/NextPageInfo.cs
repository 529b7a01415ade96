/// <summary>
/// A request to change page: the target page id and the direction flag given by the caller.
/// </summary>
public class NextPageInfo
{
    private readonly string pageid;
    private readonly bool next;

    public NextPageInfo(string pageid, bool next)
    {
        this.pageid = pageid;
        this.next = next;
    }

    public string getPageid()
    {
        return pageid;
    }

    public bool isNext()
    {
        return next;
    }

    public override string ToString()
    {
        return "NextPageInfo[pageid=" + pageid + ", next=" + next + "]";
    }
}
