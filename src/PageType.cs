/// <summary>
/// Closed set of page kinds of a browsable content step: the normal page, its follow-up page and
/// the history (browse) page. The value is the page id suffix.
/// </summary>
public class PageType
{
    public static readonly PageType NORMAL = new PageType("normal");

    public static readonly PageType NEXT = new PageType("next");

    public static readonly PageType HISTORY = new PageType("his");

    private string value;

    private PageType(string value)
    {
        this.value = value;
    }

    public string getValue()
    {
        return value;
    }
}
