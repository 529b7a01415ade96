/*
 * Builds fully populated BasicWord fixtures for tests. Make fills each collection with two entries
 * whose URLs and texts are derived from the entry string, and it uses the private Sentence helper
 * for sentences, collocations and the definition example. List numbers the words it builds with
 * Make.
 */
using System.Collections.Generic;

/// <summary>
/// Builds test words with two or more items in every list a generator reads, bar the wrong choices (three unless
/// given).
/// </summary>
static class Words
{
    /// <summary>
    /// wrongs picks how many of the three fixed wrong meanings and entries are kept through
    /// GetRange(0, wrongs); a value above 3 or below 0 makes GetRange throw.
    /// </summary>
    public static BasicWord Make(string entry, int idx, string type = null, int wrongs = 3)
    {
        BasicWord w = new BasicWord
        {
            entry = entry, entryidx = idx, type = type,
            meaning = entry + " meaning", shortmeaning = entry + "-short",
            wrongMeanings = new List<string> { "wrongA", "wrongB", "wrongC" }.GetRange(0, wrongs),
            wrongEntries = new List<string> { "wrongX", "wrongY", "wrongZ" }.GetRange(0, wrongs),
        };
        // Counting from 1 puts the index into each URL, so entry "apple" gives "pron/apple1.mp3"
        // and "pron/apple2.mp3".
        for (int i = 1; i <= 2; i++)
        {
            w.pronunciations.Add(new Pronunciation { url = "pron/" + entry + i + ".mp3" });
            w.images.Add(new ImageData { url = "img/" + entry + i + ".png" });
            w.sentences.Add(Sentence<Sentence>(entry + " sentence " + i));
            w.collocations.Add(Sentence<Collocation>(entry + " colloc " + i));
            w.situatedLearnings.Add(new SituatedLearning { movieUrl = "mov/" + entry + i + ".mp4" });
        }
        w.eng2eng = new Eng2eng
        {
            image = new ImageData { url = "img/def.png" }, definition = "a round fruit that grows on a tree", synonyms = "pome",
            sounds = new List<SoundData> { new SoundData { url = "snd/def1.mp3" }, new SoundData { url = "snd/def2.mp3" } },
            sentence = Sentence<Sentence>("I ate an ^" + entry + "^ today"),
        };
        w.etymology = new Etymology { ety_summary = new ETY_summary { ETY_summary_meaning = "summary of " + entry } };
        for (int i = 0; i < 2; i++)
        {
            // The two parts differ only by index, and only the first sibling of each part gets a
            // soundUrl.
            w.etymology.ety_parts.Add(new ETY_part
            {
                entry = "part" + i, meaning = "partmeaning" + i,
                ety_infos = new ETY_infos { narrationUrl = "nar/part" + i + ".mp3" },
                ety_chineses = new ETY_chineses { ety_chinese = new ETY_chinese { ety_chinese_text = "木" + i, ety_chinese_meaning = "tree" + i } },
                ety_multi = new ImageData { url = "img/part" + i + ".png", type = "img" },
                ety_siblings = new List<ETY_sibling>
                {
                    new ETY_sibling { ETY_sibling_text = "sib" + i + "a", ETY_sibling_meaning = "sibmeaning", soundUrl = "snd/sib.mp3" },
                    new ETY_sibling { ETY_sibling_text = "sib" + i + "b", ETY_sibling_meaning = "sibmeaning" },
                },
            });
        }
        return w;
    }

    /// <summary>
    /// Because the helper is generic, Collocation gets the same fields as Sentence; every instance
    /// shares the two image URLs.
    /// </summary>
    static T Sentence<T>(string text) where T : Sentence, new()
    {
        return new T
        {
            SNT_text = text, SNT_meaning = text + " (translated)",
            SNT_sounds = new List<SoundData>
            {
                new SoundData { url = "snd/" + text.Replace(" ", "_") + "a.mp3" }, new SoundData { url = "snd/" + text.Replace(" ", "_") + "b.mp3" },
            },
            SNT_IMGs = new List<ImageData> { new ImageData { url = "img/s1.png" }, new ImageData { url = "img/s2.png" } },
        };
    }

    public static List<BasicWord> List(int n)
    {
        List<BasicWord> list = new List<BasicWord>();
        // Entries run "word1" to "wordn" with entryidx matching; n of zero or less returns an
        // empty list.
        for (int i = 1; i <= n; i++) list.Add(Make("word" + i, i));
        return list;
    }
}
