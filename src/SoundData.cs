/// <summary>
/// One sound of a sentence or definition.
/// </summary>
public class SoundData
{
    public string url;

    public SoundData(string url)
    {
        this.url = url;
    }

    public string getUrlForService()
    {
        return url;
    }
}
