/// <summary>
/// One image of the word data (word, sentence, definition and etymology images); type names the
/// media kind where the data gives one ("img").
/// </summary>
public class ImageData
{
    public string type;
    public string url;

    public string getImgUrl_forService()
    {
        return url;
    }
}
