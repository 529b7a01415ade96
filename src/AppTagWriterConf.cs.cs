/*
 * Holds shared layout, color, size, sound and variable-name constants for building study and quiz
 * pages, and static helpers that turn them into Tag lists. Variable names prefix a category to the
 * entry key from the two-argument entry2line, so each test result is stored per entry and index.
 * Each button helper returns a one-element list holding a TagImage with position, delay, target
 * page and layer. In automation mode the next button instead adds a timed TagAutoNextPage. The
 * other helpers map text to an underscore form, pick font sizes by length and lay out the top bar.
 */
using Libs;
using System.Collections.Generic;
using UnityEngine;

public class AppTagWriterConf
{
    public const string COLOR_ENTRY_STUDYCHECK = "white";
    public const string COLOR_ENTRY = "#7663e6";
    public const string COLOR_616161 = "#616161";
    public const string COLOR_SECOND_ENTRY = "#bfb8e6";
    public const string COLOR_YELLOW = "#f3eb96";
    public const string COLOR_ENTRY_ETY = "#999900";
    public const string COLOR_QUIZITEM = "black";
    public const string COLOR_GRAY = "#58595b";
    public const string COLOR_BLACK = "black";
    public const string COLOR_MEANING = "#000000";
    public const int BORDER_STUDY = 20;
    public const string COLOR_SENTENCE = "#FFFFFF";
    public const string COLOR_TRANSLATION = "#eeeeff";

    public const string ENTRYIDX_BEGIN = "_";
    public const string ENTRYIDX_END = "_";
    public const string ENTRY_BEGIN = "(";
    public const string ENTRY_END = ")";
    public const int SIZE_ENTRY_BIG = 100;
    public const int SIZE_ENTRY = 80;
    public const int SIZE_ENTRY_SMALL = 60;
    public const int SIZE_MEANING = 75;
    public const int SIZE_SENTENCE = 70;
    public const int SIZE_SENTENCE_SMALL = 50;
    public const int SIZE_TRANSLATION = 60;
    public const int SIZE_TRANSLATION_SMALL = 45;

    public const string VALUE_PASS = "pass";
    public const string VALUE_NOTPASS = "notpass";
    public const string VALUE_ZERO = "0";
    public const string VAR_CORRECT_CNT = "correct_cnt";
    public const string VAR_INCORRECT_CNT = "incorrect_cnt";
    public const int TIME_QUIZ_INCORRECT1 = 500;
    public const int TIME_QUIZ_INCORRECT2 = 1500;
    public const string SHORT_AUDIO = "sys_audios/effect_tick2.mp3";
    public const int X_BUTTON = 950;
    public const int Y_BUTTON = 500;
    public const int NEXT_Y_BUTTON = 750;
    public const int ANSWER_Y_BUTTON = 750;

    public const string ACTUAL_TEST_TYPE_IMAGE = "1";
    public const string ACTUAL_TEST_TYPE_NOIMAGE = "2";

    public const string SOUND_INCORRECT = "sys_audios/effect_incorrect.mp3";
    public const string SOUND_CORRECT = "sys_audios/effect_correct.mp3";

    public const string TRANSLATION = "TRANSLATION";

    /// <summary>
    /// Example: entry "it's ok" with index 3 gives "var.guessingquiz._3_it_s_ok".
    /// </summary>
    public static string getGuessingQuizPassVar(string entry, int entryidx)
    {
        return "var.guessingquiz." + AppTagWriterConf.entry2line(entry, entryidx);
    }

    public static string getEntryTestPassVar(string entry, int entryidx)
    {
        return "var.entrytest." + AppTagWriterConf.entry2line(entry, entryidx);
    }

    public static string getStudycheckPageName()
    {
        return "studycheck_contents";
    }

    public static string getStudycheckCntVar()
    {
        return "var.studycheck.cnt";
    }

    public static string getBasicTestWrongCntVar(string entry, int entryidx)
    {
        return "var.basictest.wrongcnt." + AppTagWriterConf.entry2line(entry, entryidx);
    }

    public static string getActualTestPassVar(string entry, int entryidx)
    {
        // These names share the entry key, so one entry's pass flag, wrong count and test type sit
        // side by side under "var.actualtest.".
        return "var.actualtest." + AppTagWriterConf.entry2line(entry, entryidx);
    }

    public static string getActualTestWrongCntVar(string entry, int entryidx)
    {
        return "var.actualtest.wrongcnt." + AppTagWriterConf.entry2line(entry, entryidx);
    }

    public static string getActualTestTypeVar(string entry, int entryidx)
    {
        return "var.actualtest.type." + AppTagWriterConf.entry2line(entry, entryidx);
    }

    public static string getLPointVar()
    {
        return "var.lpoint";
    }

    public static string entry2line(string entry)
    {
        if (entry != null)
        {
            // Spaces and apostrophes become underscores and carets are dropped, then the result is
            // wrapped in parentheses: "a^b c" gives "(ab_c)".
            return "(" + entry.Replace(" ", "_").Replace("'", "_").Replace("^", "") + ")";
        }
        return null;
    }

    public static string entry2line(string entry, int entryidx)
    {
        if (entry != null)
        {
            // The index is framed by underscores before the entry, and carets are kept here: "it's
            // ok" with 3 gives "_3_it_s_ok".
            return "_" + entryidx + "_" + entry.Replace(" ", "_").Replace("'", "_");
        }
        return null;
    }

    public static bool hasEntryidx(int? entryidx, string line)
    {
        // A null line or a missing index never matches.
        if (line == null || !entryidx.HasValue)
        {
            return false;
        }
        // Looks for the "_3_" style marker anywhere in the line, so with index 3 the line "_13_x"
        // does not match but "_3_x" does.
        return line.IndexOf("_" + entryidx + "_") >= 0;
    }

    public static List<Tag> getLeftButton(string pageid, int delay)
    {
        // Defaults place the left button at x 50 and y 500 with no target group.
        return getLeftButton(pageid, delay, 50, Y_BUTTON, null);
    }

    public static List<Tag> getLeftButton(string pageid, int delay, int vx, int vy, string targetGroup)
    {
        List<Tag> list = new List<Tag>();
        TagImage tagImage = new TagImage("sys_images/leftbutton.png");
        tagImage.setPosition(new Position(vx, vy));
        tagImage.setDelay(delay);
        tagImage.addClickMedia("sys_audios/effect_click.mp3");
        // The button leads to pageid at index 0 within targetGroup, which may be null.
        tagImage.setClickPage(new NextPage(pageid, 0, targetGroup));
        // Arrow buttons sit on layer 9, one below the next, start, answer and close buttons on
        // layer 10.
        tagImage.setLayer(9);
        tagImage.addEffect(EffectType.BUTTON_LEFT, new string[0]);
        list.Add(tagImage);
        return list;
    }

    public static List<Tag> getRightButton(string pageid, int delay)
    {
        // Defaults mirror the left button at x 950, y 500.
        return getRightButton(pageid, delay, X_BUTTON, Y_BUTTON, null);
    }

    public static List<Tag> getRightButton(string pageid, int delay, int vx, int vy, string targetGroup)
    {
        List<Tag> list = new List<Tag>();
        TagImage tagImage = new TagImage("sys_images/rightbutton.png");
        tagImage.setPosition(new Position(vx, vy));
        tagImage.setDelay(delay);
        tagImage.addClickMedia("sys_audios/effect_click.mp3");
        tagImage.setClickPage(new NextPage(pageid, 0, targetGroup));
        tagImage.setLayer(9);
        tagImage.addEffect(EffectType.BUTTON_RIGHT, new string[0]);
        list.Add(tagImage);
        return list;
    }

    public static List<Tag> getNextButton(TagWriterOptions options, string pageid, int delay = 0, bool isYPos=false)
    {
        // In automation mode the button is only a picture, without click sound or target, and the
        // page turns by itself.
        if (options.IsAutomation())
        {
            List<Tag> list = new List<Tag>();
            TagImage tagImage = new TagImage("sys_images/nextbutton2.png");
            // isYPos chooses y 750 instead of 500.
            tagImage.setPosition(new Position(X_BUTTON, isYPos ? NEXT_Y_BUTTON : Y_BUTTON));
            tagImage.setDelay(delay);
            tagImage.setLayer(10);
            list.Add(tagImage);
            // The page turns after the delay plus 1000 times the short rate, cast to int: delay
            // 500 and rate 1.5 give 2000.
            list.Add(new TagAutoNextPage(pageid, (int)(delay + 1000f * options.getShortRate())));
            return list;
        }
        // Otherwise falls through to the clickable overload with no condition or error.
        return getNextButton(options, pageid, delay, null, null, isYPos ? NEXT_Y_BUTTON : Y_BUTTON);
    }

    public static List<Tag> getNextButton(TagWriterOptions options, string pageid, int delay, int ypos)
    {
        // Same as above but with an explicit y position.
        if (options.IsAutomation())
        {
            List<Tag> list = new List<Tag>();
            TagImage tagImage = new TagImage("sys_images/nextbutton2.png");
            tagImage.setPosition(new Position(X_BUTTON, ypos));
            tagImage.setDelay(delay);
            tagImage.setLayer(10);
            list.Add(tagImage);
            list.Add(new TagAutoNextPage(pageid, (int)(delay + 1000f * options.getShortRate())));
            return list;
        }
        return getNextButton(options, pageid, delay, null, null, ypos);
    }

    public static List<Tag> getNextButton(TagWriterOptions options, string pageid, int delay, Condition condition, string error, int ypos = Y_BUTTON)
    {
        List<Tag> list = new List<Tag>();
        Debug.Log("pageid : " + pageid);

        TagImage tagImage = new TagImage("sys_images/nextbutton.png");
        tagImage.setPosition(new Position(X_BUTTON, ypos));
        tagImage.setDelay(delay);
        // The condition is applied only when present and valid, and an error text is set only
        // together with it, so an error without a valid condition is dropped.
        if (condition != null && condition.isValid())
        {
            tagImage.setClickable(condition);
            if (error != null)
            {
                tagImage.setClickableError(error);
            }
        }
        tagImage.addClickMedia("sys_audios/effect_click.mp3");
        // Clicks go to pageid with the single-argument NextPage, unlike the arrow buttons that
        // pass index 0 and a target group.
        tagImage.setClickPage(new NextPage(pageid));
        tagImage.setLayer(10);
        list.Add(tagImage);
        return list;
    }

    public static List<Tag> getLogoAndBar(string subtitle)
    {
        return new List<Tag>();
    }

    public static List<Tag> getStartButton(string pageid, int delay, Condition condition, string error)
    {
        List<Tag> list = new List<Tag>();
        TagImage tagImage = new TagImage("sys_images/startbutton.png");
        tagImage.setPosition(new Position(X_BUTTON, Y_BUTTON));
        tagImage.setDelay(delay);
        // Same clickable rule as the next button.
        if (condition != null && condition.isValid())
        {
            tagImage.setClickable(condition);
            if (error != null)
            {
                tagImage.setClickableError(error);
            }
        }
        tagImage.addClickMedia("sys_audios/effect_click.mp3");
        tagImage.setClickPage(new NextPage(pageid));
        tagImage.setLayer(10);
        list.Add(tagImage);
        return list;
    }

    public static List<Tag> getAnswerButton(string pageid, int delay)
    {
        List<Tag> list = new List<Tag>();
        TagImage tagImage = new TagImage("sys_images/nextbutton.png");
        // Uses the next button image, placed at y 750.
        tagImage.setPosition(new Position(X_BUTTON, ANSWER_Y_BUTTON));
        tagImage.setDelay(delay);
        tagImage.addClickMedia("sys_audios/effect_click.mp3");
        tagImage.setClickPage(new NextPage(pageid));
        tagImage.setLayer(10);
        list.Add(tagImage);
        return list;
    }

    public static List<Tag> getCloseButton(string pageid, int delay)
    {
        List<Tag> list = new List<Tag>();
        TagImage tagImage = new TagImage("sys_images/closebutton.png");
        // Close uses the same spot as start and next, x 950, y 500.
        tagImage.setPosition(new Position(X_BUTTON, Y_BUTTON));
        tagImage.setDelay(delay);
        tagImage.addClickMedia("sys_audios/effect_click.mp3");
        tagImage.setClickPage(new NextPage(pageid));
        tagImage.setLayer(10);
        list.Add(tagImage);
        return list;
    }

    public static List<Tag> getTranslation(string meaning, int delay = 0)
    {
        List<Tag> list = new List<Tag>();
        TagImage tagImage = new TagImage("sys_images/t_icon.png");
        tagImage.setPosition(new Position(50, 61, 50, 89));
        // Click media are added in order: the TRANSLATION marker, the click sound, then the
        // meaning text.
        tagImage.addClickMedia(TRANSLATION);
        tagImage.addClickMedia("sys_audios/effect_click.mp3");
        tagImage.addClickMedia(meaning);
        // A delay of 0 or less leaves the tag's delay unset.
        if (delay > 0)
        {
            tagImage.setDelay(delay);
        }
        list.Add(tagImage);
        return list;
    }

    /// <summary>
    /// Keeps Hangul syllables and replaces every other character with "_", so the length is
    /// unchanged: "사과 2" gives "사과__". hangul must not be null.
    /// </summary>
    public static string hangul2line(string hangul)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        for (int i = 0; i < hangul.Length; i++)
        {
            if (isHangul(hangul[i]))
            {
                stringBuilder.Append(hangul[i]);
            }
            else
            {
                stringBuilder.Append("_");
            }
        }
        return stringBuilder.ToString();
    }

    private static bool isHangul(char ch)
    {
        // The range runs from U+AC00 to U+D7AF, the Hangul Syllables block; separate jamo and
        // Latin letters fall outside it.
        if (ch >= '가' && ch <= '\uD7AF')
        {
            return true;
        }
        return false;
    }

    public static List<Tag> getTopBar(string toptitle, int x)
    {
        List<Tag> list = new List<Tag>();
        TagImage tagImage = new TagImage("sys_images/top_bar.png");
        // The bar image sits at the caller's x and y 25.
        tagImage.setPosition(new Position(x, 25));
        list.Add(tagImage);
        // A null title is treated as empty so the checks below cannot throw.
        toptitle = (toptitle != null) ? toptitle : "";
        TagText tagText = new TagText(toptitle);
        // The width is measured with markup tags stripped and divided by 1.28, but it is not used
        // by the layout below.
        float titleWidth = Scenegleton<StringWidthProviderObject>.Instance.getStringWidth(new System.Text.RegularExpressions.Regex("<.*?>", System.Text.RegularExpressions.RegexOptions.Compiled).Replace(toptitle, string.Empty), 33) / 1.28f;
        // This match is case-sensitive and checked first, so a title with "Set" gets size 70 in
        // #ADA2E7 even if it also holds one of the Korean phrases.
        if (toptitle.Contains("Set"))
        {
            tagText.setAlign(new Align(Halign.CENTER));
            tagText.setPosition(500, 110);
            tagText.setFont(70, "#ADA2E7");
        }
        else if (toptitle.Contains("알고 있는") || toptitle.Contains("나의 복습 단어장"))
        {
            tagText.setAlign(new Align(Halign.CENTER));
            tagText.setPosition(500, 110);
            tagText.setFont(45, "#7663E6");
        }
        else
        {
            tagText.setAlign(new Align(Halign.CENTER));
            // SIZE_SENTENCE is reused here as the y coordinate 70, instead of the 110 used by the
            // other two styles.
            tagText.setPosition(500, SIZE_SENTENCE);
            tagText.setFont(50, "#7663E6");
        }
        list.Add(tagText);
        return list;
    }

    public static int getSizeOfQuizItem(string itemLabel)
    {
        // A null label gets SIZE_SENTENCE_SMALL, 50.
        if (itemLabel == null)
        {
            return SIZE_SENTENCE_SMALL;
        }
        int length = itemLabel.Length;
        // Each five extra characters step the size down: length 12 gives 38, length 27 gives 18,
        // and 30 or more gives 13.
        if (length < 10)
        {
            return 48;
        }
        if (length < 15)
        {
            return 38;
        }
        if (length < 20)
        {
            return 28;
        }
        if (length < 25)
        {
            return 23;
        }
        if (length < 30)
        {
            return 18;
        }
        return 13;
    }
}
