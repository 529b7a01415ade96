/// <summary>
/// Settings one script is written with. The fields are set by whoever starts the writing;
/// FROM_STUDYCHECK is the shared preset for runs started from the study check, recognised by
/// reference.
/// </summary>
public class TagWriterOptions
{
    public static readonly TagWriterOptions FROM_STUDYCHECK = new TagWriterOptions();

    /// <summary>Korean rather than Japanese interface strings.</summary>
    public bool korean = true;
    /// <summary>Buttons advance by themselves, quizzes answer themselves, no movie plays.</summary>
    public bool automation;
    /// <summary>Scales every delay.</summary>
    public float shortRate = 1f;
    /// <summary>A tick replaces the voice narration.</summary>
    public bool shortMode;
    /// <summary>Default title of the close page.</summary>
    public string label;
    /// <summary>Caps images, sentences and collocations per word; zero or less means no cap.</summary>
    public int maxConCnt;
    /// <summary>Non-stop: no browse pages, arrows or guess-and-check command.</summary>
    public bool withoutStop;
    /// <summary>Floating effect and delays on buttons.</summary>
    public bool floating;
    /// <summary>The review list excludes words instead of including them.</summary>
    public bool myWordset;
    private int seq;

    public bool isKorean() { return korean; }
    public bool IsAutomation() { return automation; }
    public float getShortRate() { return shortRate; }
    public bool isShort() { return shortMode; }
    public string getLabel() { return label; }
    public int getMaxConCnt() { return maxConCnt; }
    public bool isWithoutStop() { return withoutStop; }
    public bool IsFloating() { return floating; }
    public bool isMyWordset() { return myWordset; }

    /// <summary>
    /// 0, 1, 2, ... one per call; automation answers correctly on even numbers.
    /// </summary>
    public int nextSeq()
    {
        return seq++;
    }
}
