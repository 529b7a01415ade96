using System.Collections.Generic;

/// <summary>
/// The English definition block of a word: image, definition, synonyms, sounds and an example
/// sentence.
/// </summary>
public class Eng2eng
{
    public ImageData image;
    public string definition;
    public string synonyms;
    public List<SoundData> sounds = new List<SoundData>();
    public Sentence sentence;

    public bool hasSounds()
    {
        return sounds.Count > 0;
    }

    public string getSound_forService(int i)
    {
        return sounds[i].getUrlForService();
    }
}
