using System.Collections.Generic;

/// <summary>
/// One word to learn: its entry, meanings, quiz choices, kind and learning material.
/// </summary>
public class BasicWord
{
    public const string TYPE_IMAGE = "image";
    public const string TYPE_SITUATION = "situation";
    public const string TYPE_ETY = "ety";

    public string entry;
    public int? entryidx;
    public string meaning;
    /// <summary>The short (Korean) meaning: the right answer of the meaning quizzes.</summary>
    public string shortmeaning;
    /// <summary>Wrong quiz choices: Korean meanings, and entries for the English quizzes.</summary>
    public List<string> wrongMeanings = new List<string>();
    public List<string> wrongEntries = new List<string>();
    /// <summary>The word kind: TYPE_IMAGE, TYPE_SITUATION, TYPE_ETY or null for a plain word.</summary>
    public string type;

    public List<ImageData> images = new List<ImageData>();
    public List<Pronunciation> pronunciations = new List<Pronunciation>();
    public List<Collocation> collocations = new List<Collocation>();
    public List<Sentence> sentences = new List<Sentence>();
    public List<SituatedLearning> situatedLearnings = new List<SituatedLearning>();
    public Eng2eng eng2eng;
    public Etymology etymology;
    public bool? precheck_selected;

    public string getEntry() { return entry; }
    public int? getEntryidx() { return entryidx; }
    public string getMeaning() { return meaning; }
    public string getShortmeaning() { return shortmeaning; }

    public int getWrongCnt(bool isKorean)
    {
        return (isKorean ? wrongMeanings : wrongEntries).Count;
    }

    public string getWrong(int i, bool isKorean)
    {
        return (isKorean ? wrongMeanings : wrongEntries)[i];
    }

    public bool isBasicImage() { return type == TYPE_IMAGE; }
    public bool isBasicSituation() { return type == TYPE_SITUATION; }
    public bool isBasicEty() { return type == TYPE_ETY; }

    public int getImageSize() { return images.Count; }
    public int getPronunciationSize() { return pronunciations.Count; }
    public int getCollocationSize() { return collocations.Count; }
    public int getSentenceSize() { return sentences.Count; }
    public int getSituationSize() { return situatedLearnings.Count; }

    /// <summary>
    /// The meaning of morpheme i of the etymology.
    /// </summary>
    public string getEtyMorMeaning(int i)
    {
        return etymology.ety_parts[i].meaning;
    }

    /// <summary>
    /// Image i's url, or null when the word has no image i.
    /// </summary>
    public string getImageUrl_forService(int i)
    {
        return i < images.Count ? images[i].getImgUrl_forService() : null;
    }

    /// <summary>
    /// The sound urls of all example sentences, in order.
    /// </summary>
    public List<string> getSentenceSoundList_forService()
    {
        List<string> list = new List<string>();
        foreach (Sentence s in sentences)
        {
            foreach (SoundData d in s.SNT_sounds)
            {
                list.Add(d.getUrlForService());
            }
        }
        return list;
    }

    /// <summary>
    /// Sentence i's text, or null when the word has no sentence i.
    /// </summary>
    public string getSentence(int i)
    {
        return i < sentences.Count ? sentences[i].SNT_text : null;
    }

    public string getTranslation(int i)
    {
        return i < sentences.Count ? sentences[i].SNT_meaning : null;
    }
}
