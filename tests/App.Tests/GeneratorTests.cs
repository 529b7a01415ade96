/*
 * Builds each page generator on words from the Words helper, calls toGen for its script text and
 * checks the result with Has. Has fails on a null script and otherwise looks for every expected
 * page id, media path, variable and text as a substring. Most generators share the default options
 * in o. A few cases pass TagWriterOptions.FROM_STUDYCHECK or an initialized instance to show how
 * options change the output. Other cases pin the edge rules: an empty word list gives a null
 * script, and fewer wrong answers give fewer quiz branches.
 */
using System.Collections.Generic;

/// <summary>
/// One test per script-writing job, through the real generators and TagWriter.
/// </summary>
public class GeneratorTests
{
    /// <summary>
    /// Default options shared by the tests here; cases that need another mode pass FROM_STUDYCHECK
    /// or a fresh initialized instance instead.
    /// </summary>
    static readonly TagWriterOptions o = new TagWriterOptions();

    /// <summary>
    /// Checks by plain substring search, so the parts may appear in any order and more than once.
    /// The NotNull check comes first, so a generator that returned null fails here rather than
    /// inside Contains.
    /// </summary>
    static void Has(string script, params string[] parts)
    {
        Assert.NotNull(script);
        foreach (string p in parts) Assert.Contains(p, script);
    }

    [Fact]
    public void EntryPagePlaysPronunciationsAndSkipsWhenPassed()
    {
        // Word apple with index 3: the expected entry-test variable joins index and entry as
        // _3_apple, and the two pronunciation files are expected numbered 1 and 2.
        string s = new EntryFirstGenerator(o, Words.Make("apple", 3)).toGen();
        Has(s, "[entry.first.(apple)*]", "$PAGEID_SKIPTO_SYMBOL$", "var.entrytest._3_apple", "pron/apple1.mp3", "pron/apple2.mp3",
            "$PAGEID_NEXT_SYMBOL$", "sys_images/nextbutton.png");
    }

    [Fact]
    public void ContentsPagesOfAWord()
    {
        BasicWord w = Words.Make("apple", 1);
        // One word with index 1 runs through each contents generator. The expected ids follow the
        // pattern kind.(entry).step, and the final step of a kind has LAST appended.
        Has(new ImageContentsGenerator(o, w).toGen(), "[image.(apple).0]", "[image.(apple).1.LAST]", "[image.(apple).0.his]",
            "img/apple2.png", "sys_images/leftbutton.png");
        Has(new OnecutContentsGenerator(o, w).toGen(), "[onecut.(apple).0]", "[onecut.(apple).next.0]", "[onecut.(apple).his.1.LAST]",
            "apple sentence 2", "apple sentence 1 (translated)", "snd/apple_sentence_2b.mp3");
        Has(new Eng2engContentsGenerator(o, w).toGen(), "[eng2eng.(apple).definition]", "[eng2eng.(apple).sentence]",
            "a round fruit that grows on a tree", "snd/def2.mp3", "color=#f3eb96", "img/def.png");
        Has(new CollocationsContentsGenerator(o, w).toGen(), "[collocations.(apple).0]", "[collocations.(apple).next.1.LAST]",
            "[collocations.(apple).his.0]", "apple colloc 2 (translated)", "snd/apple_colloc_1a.mp3");
        Has(new SituationContentsGenerator(o, w).toGen(), "[situation.(apple)]", "[situation.(apple.playdone)]", "mov/apple1.mp4",
            "sys_images/replaybutton.png");
        List<BasicWord> two = Words.List(2);
        // Restudy takes a word list rather than one word. Its next id is built from
        // PageType.NEXT.getValue(), so this test follows whatever string that value gives.
        Has(new RestudyContentsGenerator(o, two).toGen(), "[restudy.(word1)]", "[restudy.(word1)." + PageType.NEXT.getValue() + "]",
            "[restudy.(word2)]", "word2 meaning", "word1 sentence 1");
    }

    [Fact]
    public void EtymologyPages()
    {
        // The word is made with BasicWord.TYPE_ETY, and getMorParts derives its part list. The
        // same list goes to the first, part and last generators, and the last argument of a part
        // generator picks part 0 or 1.
        BasicWord w = Words.Make("apple", 1, BasicWord.TYPE_ETY);
        List<string> parts = EtymologyPartGenerator.getMorParts(w);
        Has(new EtymologyFirstGenerator(o, w, parts).toGen(), "[etymology.(apple).first]", "part0", "part1", "pron/apple1.mp3");
        Has(new EtymologyPartGenerator(o, w, EtymologyPartGenerator.GEN_MEANING, parts, 0).toGen(), "[etymology.(apple).meaning.0]",
            "partmeaning0", "nar/part0.mp3");
        // The Chinese page of part 1 is expected to contain partmeaning0 as well as its own part's
        // text.
        Has(new EtymologyPartGenerator(o, w, EtymologyPartGenerator.GEN_CHINESE, parts, 1).toGen(), "[etymology.(apple).chinese.1]",
            "木1", "tree1", "partmeaning0");
        Has(new EtymologyPartGenerator(o, w, EtymologyPartGenerator.GEN_IMAGE, parts, 0).toGen(), "[etymology.(apple).image.0]",
            "img/part0.png");
        Has(new EtymologyPartGenerator(o, w, EtymologyPartGenerator.GEN_SIMILAR, parts, 1).toGen(), "[etymology.(apple).similar.1]",
            "sib1a", "sib1b", "snd/sib.mp3", "sys_images/sound_icon.png");
        Has(new EtymologyLastGenerator(o, w, parts).toGen(), "[etymology.(apple).etymology last]", "summary of apple",
            "^apple^ : apple meaning", "partmeaning1");
    }

    [Fact]
    public void BasicTestRound()
    {
        // First round with IsFirst.YES: the script must set both correct_cnt and incorrect_cnt to
        // 0.
        string roundOne = new BasicTestSubbeginGenerator(o, "Round one", 1, IsFirst.YES).toGen();
        Has(roundOne, "[basic_round_1]", "Round one", "sys_audios/voice_first_round.mp3", "var.lpoint",
            "<setvar var=\"correct_cnt\" value=\"0\" />", "<setvar var=\"incorrect_cnt\" value=\"0\" />");
        // The first intro resets the counters, so a zero counter left from before does not pass it over.
        Assert.DoesNotContain("autopass", roundOne);
        // Round 1 quiz for apple with index 2: every id is prefixed basictest.R1, the wrong-count
        // variable joins index and entry as _2_apple, and the script must contain +30.
        Has(new BasicTestQuizGenerator(o, Words.Make("apple", 2), 1).toGen(), "[basictest.R1.(apple)]", "[basictest.R1.(apple).correct]",
            "[basictest.R1.(apple).incorrect.2]", "[basictest.R1.(apple).incorrect2.0]", "apple-short", "wrongA", "wrongC",
            "var.basictest.wrongcnt._2_apple", "+30");
        // Fewer wrong answers give fewer choices; with none the answer stands alone.
        string oneWrong = new BasicTestQuizGenerator(o, Words.Make("pear", 3, null, 1), 1).toGen();
        Has(oneWrong, "[basictest.R1.(pear).incorrect2.0]", "pear-short", "wrongA");
        // With one wrong answer the incorrect2.0 page is still written, but no incorrect.1 page
        // is.
        Assert.DoesNotContain("incorrect.1]", oneWrong);
        Has(new BasicTestQuizGenerator(o, Words.Make("pear", 3, null, 0), 1).toGen(), "[basictest.R1.(pear).correct]", "pear-short");
        Has(new BasicTestRetryGenerator("basic_round_1").toGen(), "[basictest.retry]", "basic_round_1");
        Has(new BasicTestSubConnectGenerator(o).toGen(), "[basictest_2nd_connect*]", "$PAGEID_SKIPTO_SYMBOL$");
        Has(new BasicTestEndGenerator(o, "All done", "sub").toGen(), "[basictest.end]", "All done", "학습이  모두 종료되었습니다.",
            "images/puple_arrow.png");
        // FROM_STUDYCHECK switches the end page to a different closing text, a link back to
        // studycheck_contents and a close button, and the arrow image is dropped.
        string fromStudycheck = new BasicTestEndGenerator(TagWriterOptions.FROM_STUDYCHECK, "All done", "sub").toGen();
        Has(fromStudycheck, "선택한 단어학습이 모두 종료되었습니다.", "studycheck_contents", "sys_images/closebutton.png");
        Assert.DoesNotContain("puple_arrow", fromStudycheck);
    }

    [Fact]
    public void PrecheckPagesAndAnEmptyListGivesNoPage()
    {
        List<BasicWord> words = Words.List(2);
        Has(new PrecheckBeginGenerator(o, words).toGen(), "[precheck_begin]", "sys_audios/voice_precheck.mp3");
        Has(new PrecheckContentsGenerator(o, words).toGen(), "[precheck_contents]", "word1", "word2",
            "sys_images/precheck_card.png|sys_images/precheck_card_selected.png", "clicksetvar=\"var.entrytest._2_word2=select\"");
        Has(new PrecheckQuizGenerator(o, words[0]).toGen(), "[prechecktest.(word1)]", "[prechecktest.(word1).incorrect2.2]",
            "word1-short", "wrongB");
        string oneWrong = new PrecheckQuizGenerator(o, Words.Make("pear", 3, null, 1)).toGen();
        Has(oneWrong, "[prechecktest.(pear).incorrect2.0]", "pear-short", "wrongA");
        Assert.DoesNotContain("incorrect.1]", oneWrong);
        Has(new PrecheckQuizGenerator(o, Words.Make("pear", 3, null, 0)).toGen(), "[prechecktest.(pear).correct]", "pear-short");
        Has(new PrecheckEndGenerator(o, words).toGen(), "[precheck_end1]", "[precheck_sendall]", "$PAGEID_LAST_SYMBOL$");
        // An empty word list makes the contents generator return null instead of an empty page.
        Assert.Null(new PrecheckContentsGenerator(o, new List<BasicWord>()).toGen());
        PrecheckPointListGroup slots = new PrecheckPointListGroup();
        // The slot table is fixed: slot 5 of the two-column list and slot 14 of the three-column
        // list must give exactly these coordinates.
        Assert.Equal(new UnityEngine.Vector2(700, 200), slots.getPoint(PrecheckPointListGroup.POINTLIST_2_COLUMN, 5));
        Assert.Equal(new UnityEngine.Vector2(820, 760), slots.getPoint(PrecheckPointListGroup.POINTLIST_3_COLUMN, 14));
    }

    [Fact]
    public void GuessAndCheck()
    {
        Has(new GuessAndCheckAheadGenerator(o).toGen(), "[guess&check_ahead]", "$PAGEID_NEXT_SYMBOL$");
        Has(new GuessAndCheckBeginGenerator(o).toGen(), "[guess&check_begin]", "sys_audios/voice_guess_and_check.mp3");
        // With seven words, set 2 holds only word6 and word7 on sub-pages .5 and .6, so set 1 ends
        // at word5, implying five words per set with zero-based sub-page numbers.
        string set2 = new GuessAndCheckContentsGenerator(o, Words.List(7), 2, true).toGen();
        Has(set2, "[guess_and_check.set2]", "[guess_and_check.set2.5]", "[guess_and_check.set2.6]", "word6", "word7",
            "sys_audios/voice_set2.mp3", "GC1");
        Assert.DoesNotContain("word5", set2);
        // Two words with the last flag false are written as one set page with no numbered set1.0
        // sub-page.
        string onePage = new GuessAndCheckContentsGenerator(o, Words.List(2), 1, false).toGen();
        Has(onePage, "[guess_and_check.set1]", "word1", "word2", "pron/word2", "var.lpoint");
        Assert.DoesNotContain("[guess_and_check.set1.0]", onePage);
        Has(new GuessAndCheckEndGenerator(o).toGen(), "[guess&check_end]", "GCn");
        // GCn is written only in the default mode; the studycheck mode leaves it out.
        Assert.DoesNotContain("GCn", new GuessAndCheckEndGenerator(TagWriterOptions.FROM_STUDYCHECK).toGen());
    }

    [Fact]
    public void GuessingQuiz()
    {
        // The correct page is expected under the guessingquiz prefix while the other pages use
        // quessingquiz; both strings must match the generator's output exactly.
        Has(new GuessingQuizGenerator(o, Words.Make("apple", 1)).toGen(), "[quessingquiz.(apple)]", "[guessingquiz.(apple).correct]",
            "[quessingquiz.(apple).incorrect2.0]", "[quessingquiz.(apple).meaning]", "apple-short", "wrongA", "apple meaning",
            "var.guessingquiz._1_apple");
        string noWrong = new GuessingQuizGenerator(o, Words.Make("pear", 2, null, 0)).toGen();
        Has(noWrong, "[guessingquiz.(pear).correct]", "[quessingquiz.(pear).meaning]", "pear-short");
        // With no wrong answers, no page containing incorrect is written at all.
        Assert.DoesNotContain("incorrect", noWrong);
    }

    [Fact]
    public void StudycheckPagesAddPagingArrowsAboveTenWords()
    {
        // Twelve words give both paging arrows and the card3 image, and the long title is expected
        // cut and ended with an ellipsis. Two words give neither arrow.
        string many = new StudycheckContentsGenerator(o, Words.List(12), "A very long lesson title that will be cut").toGen();
        Has(many, "[studycheck_contents]", "$PAGEID_PAGING_RIGHT$", "$PAGEID_PAGING_LEFT$", "word12", "group1",
            "sys_images/studycheck_card3.png", "A very long lesson...");
        string few = new StudycheckContentsGenerator(o, Words.List(2), "Lesson").toGen();
        Has(few, "Lesson", "word2", "sys_images/studycheck_card.png");
        Assert.DoesNotContain("$PAGEID_PAGING_RIGHT$", few);
        Has(new StudycheckEndGenerator(o).toGen(), "[studycheck_check]", "studycheck_contents", "var.studycheck.cnt");
    }

    [Fact]
    public void MyReviewListInOneTwoAndThreeColumns()
    {
        // Columns: one at x 500; two at 360 and 640; three at 220, 500 and 780.
        foreach ((int n, string x) in new[] { (3, "500"), (7, "640"), (12, "780") })
        {
            // Lists of 3, 7 and 12 words select one, two and three columns. Each size is expected
            // to place something at its last column's x with y 300, and the last word name must
            // appear.
            Has(new MyVocaCheckGenerator(o, Words.List(n)).toGen(), "[basictest.end*]", "word" + n, "에 포함시킬", "position=\"" + x + ",300\"");
        }
        // With myWordset set, the exclude wording replaces the include wording used by default.
        Has(new MyVocaCheckGenerator(new TagWriterOptions { myWordset = true }, Words.List(2)).toGen(), "에서 제외시킬");
        // An empty list gives no review page.
        Assert.Null(new MyVocaCheckGenerator(o, new List<BasicWord>()).toGen());
        Has(new MyVocaEndGenerator().toGen(), "[myvoca_end]", "$PAGEID_NEXT_SYMBOL$");
    }

    [Fact]
    public void CloseAndErrorPages()
    {
        // The close page takes its text from the label in the options.
        Has(new CloseGenerator(new TagWriterOptions { label = "Lesson 3" }).toGen(), "[close*]", "Lesson 3", "$back",
            "sys_images/okbutton.png");
        string subtitle = "The server did not answer in time, please try again later today";
        string error = new ErrorGenerator(subtitle).toGen();
        // The subtitle is split into two quoted lines after the word in, so the full sentence
        // never appears unbroken in the script.
        Has(error, "[error]", "SYSTEM ERROR", "\"The server did not answer in\"", "\"time, please try again later today\"");
        Assert.DoesNotContain(subtitle, error);
    }
}
