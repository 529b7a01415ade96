/// <summary>
/// One pronunciation recording of a word.
/// </summary>
public class Pronunciation
{
    public string url;

    public string getProUrl_forService()
    {
        return url;
    }
}
