/// <summary>
/// The narration of a morpheme.
/// </summary>
public class ETY_infos
{
    public string narrationUrl;

    public bool hasNarrationUrl()
    {
        return !string.IsNullOrEmpty(narrationUrl);
    }

    public string getNarrationUrl_forService()
    {
        return narrationUrl;
    }
}
