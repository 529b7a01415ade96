/// <summary>
/// A related word sharing a morpheme, with its meaning and sound.
/// </summary>
public class ETY_sibling
{
    public string ETY_sibling_text;
    public string ETY_sibling_meaning;
    public string soundUrl;

    public bool hasSoundUrl()
    {
        return !string.IsNullOrEmpty(soundUrl);
    }

    public string getSoundUrl_forService()
    {
        return soundUrl;
    }
}
