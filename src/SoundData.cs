/// <summary>
/// One sound of a sentence or definition.
/// </summary>
public class SoundData
{
    public string url;

    public string getUrlForService()
    {
        return url;
    }
}
