/// <summary>
/// One pronunciation recording of a word.
/// </summary>
public class Pronunciation
{
    public string url;

    public Pronunciation(string url)
    {
        this.url = url;
    }

    public string getProUrl_forService()
    {
        return url;
    }
}
