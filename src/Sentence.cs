using System.Collections.Generic;

/// <summary>
/// An example sentence: its text (highlights between '^'), translation, sounds and images.
/// </summary>
public class Sentence
{
    public string SNT_text;
    public string SNT_meaning;
    public List<SoundData> SNT_sounds = new List<SoundData>();
    public List<ImageData> SNT_IMGs = new List<ImageData>();

    public int getImgSize()
    {
        return SNT_IMGs.Count;
    }

    public int getSoundSize()
    {
        return SNT_sounds.Count;
    }

    public bool hasImage()
    {
        return getImgSize() > 0;
    }

    public string getFirstImageUrl_forService()
    {
        return SNT_IMGs[0].getImgUrl_forService();
    }
}
