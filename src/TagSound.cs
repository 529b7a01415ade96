using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A sound played on a page after its delay: one of its urls, picked at random. When it ends the
/// page can move on (the stop page).
/// </summary>
public class TagSound : Tag
{
    private List<string> urls = new List<string>();
    private string stopNextPage;
    private int? stopNextPageDelay;

    /// <summary>
    /// The image shown together with this sound, set by the page view.
    /// </summary>
    public TagImage PairImage { get; set; }

    public TagSound(params string[] urls)
    {
        this.urls.AddRange(urls);
    }

    public override string getElementName()
    {
        return "sound";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("url", urls);
        base.writeAttributes(writer);
        writer.attribute("stopnextpage", stopNextPage);
        writer.attribute("stopnextpagedelay", stopNextPageDelay);
    }

    public TagSound addUrl(string url)
    {
        urls.Add(url);
        return this;
    }

    public bool hasUrls()
    {
        return urls.Count > 0;
    }

    /// <summary>
    /// Null when there is no url.
    /// </summary>
    public string getUrlRandom()
    {
        return urls.Count == 0 ? null : urls[UnityEngine.Random.Range(0, urls.Count)];
    }

    public bool hasSameUrls(Tag other)
    {
        return other is TagSound sound && urls.SequenceEqual(sound.urls);
    }

    public void setDelay(int delay)
    {
        delay_start = delay;
    }

    public TagSound withDelay(int delay)
    {
        delay_start = delay;
        return this;
    }

    public TagSound withStopNextPage(string pageid)
    {
        stopNextPage = pageid;
        return this;
    }

    /// <summary>
    /// When the sound ends, go to pageid after delay ms.
    /// </summary>
    public TagSound withStopNextPage(string pageid, int delay)
    {
        setStopNextPage(pageid, delay);
        return this;
    }

    public void setStopNextPage(string pageid, int delay)
    {
        stopNextPage = pageid;
        stopNextPageDelay = delay;
    }

    /// <summary>
    /// Null when the page does not move on at the sound's end.
    /// </summary>
    public string getStopNextPage()
    {
        return stopNextPage;
    }

    /// <summary>
    /// 0 when no delay was given.
    /// </summary>
    public int getStopNextPageDelay()
    {
        return stopNextPageDelay ?? 0;
    }

    /// <summary>
    /// A copy with its own url list.
    /// </summary>
    public object clone()
    {
        TagSound copy = (TagSound)MemberwiseClone();
        copy.urls = new List<string>(urls);
        return copy;
    }
}
