/// <summary>
/// A movie played on a page; when it ends the page moves on to the media next page.
/// </summary>
public class TagMovie : Tag
{
    private string url;
    private string mediaNextPage;

    public TagMovie(string url)
    {
        this.url = url;
    }

    public override string getElementName()
    {
        return "movie";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("url", url);
        base.writeAttributes(writer);
        writer.attribute("medianextpage", mediaNextPage);
    }

    public TagMovie withMediaNextPage(string pageid)
    {
        mediaNextPage = pageid;
        return this;
    }

    public string getUrl()
    {
        return url;
    }

    public string getMediaNextPage()
    {
        return mediaNextPage;
    }
}
