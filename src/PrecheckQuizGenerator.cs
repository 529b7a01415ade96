/*
 * Generates the multiple-choice quiz for one word. It builds a question page with the entry, its
 * pronunciation audio and up to four meaning buttons, a correct page, and a pair of incorrect
 * pages per wrong choice. toGenInternal first runs initQuizItems to place the answer and the wrong
 * meanings on a 2x2 grid; the page builders then read answerXY and wrongXY. A shared clickable
 * variable is set TRUE on the question page and FALSE by any choice, so a tap is taken only while
 * it is TRUE. The word's entry-test variable ends as PASS or NOTPASS.
 */
using System.Collections.Generic;

public class PrecheckQuizGenerator : DataGenerator {

    private TagWriterOptions options;
    private BasicWord word;

    private const int WRONG_CNT = 3;
    private string entry;
    private int? entryidx;

    private QuizItem answerXY;
    /// <summary>
    /// Up to three wrong slots, filled from the first; the question and incorrect pages loop over
    /// the filled ones.
    /// </summary>
    private QuizItem[] wrongXY = new QuizItem[WRONG_CNT];
    /// <summary>
    /// Post-incremented when items are placed, so the first item uses index -1, which getQuizItem
    /// maps to its fallback cell (670, 600); the next items get 0, 1 and 2. The counter is never
    /// reset, so a further initQuizItems call keeps counting from where the last one stopped.
    /// </summary>
    private int nextPositionIdx = -1;

    public PrecheckQuizGenerator(TagWriterOptions options, BasicWord word) {
        this.options = options;
        this.word = word;
        // Entry and index are cached once here. The page builders call entryidx.Value, so the word
        // must carry an entry index.
        this.entry = word?.getEntry();
        this.entryidx = word?.getEntryidx();
    }

    private string getPageid() {
        return "prechecktest." + AppTagWriterConf.entry2line(entry);
    }

    private string getPageidIncorrect(int nextidx) {
        return "prechecktest." + AppTagWriterConf.entry2line(entry) + ".incorrect." + nextidx;
    }

    private string getPageidIncorrect2(int nextidx) {
        return "prechecktest." + AppTagWriterConf.entry2line(entry) + ".incorrect2." + nextidx;
    }

    private string getPageidCorrect() {
        return "prechecktest." + AppTagWriterConf.entry2line(entry) + ".correct";
    }

    private string getClickableVar() {
        return "var.prechecktest.clickable";
    }

    /// <summary>
    /// Interleaves the correct answer among the wrong choices. answerIndex is 0-3, since Range with
    /// ints excludes the upper bound. The answer takes the slot before wrong choice i once i
    /// reaches answerIndex, or after the last wrong choice if answerIndex is past it. Example:
    /// answerIndex 1 with 3 wrongs gives wrong0, answer, wrong1, wrong2.
    /// </summary>
    public void initQuizItems() {

        var answerIndex = UnityEngine.Random.Range(0, WRONG_CNT + 1);

        var answerPlaced = false;
        // The loop also stops at three, so any further wrong meanings are ignored and wrongXY is
        // never indexed past its end.
        var wrongCnt = word.getWrongCnt(true);

        if (wrongCnt > 0) {
            for (var i = 0; i < wrongCnt && i < WRONG_CNT; i++) {
                if (!answerPlaced) {
                    if (answerIndex <= i) {
                        answerXY = getQuizItem(nextPositionIdx++, word.getShortmeaning());
                        answerPlaced = true;
                    }
                }
                wrongXY[i] = getQuizItem(nextPositionIdx++, word.getWrong(i, true));
            }
        }
        // Past the last wrong choice (or with none) the answer takes the next slot.
        if (!answerPlaced) {
            answerXY = getQuizItem(nextPositionIdx++, word.getShortmeaning());
        }
    }

    public override string toGenInternal() {
        // Must run before the builders, which read answerXY and wrongXY.
        initQuizItems();

        var tagLeedo = new TagLeedo("precheckquiz_gen");
        var questionPage = getQuestionGen();
        var correctPage = getCorrectGen();
        // All page ids share the prefix built from the entry, which lets the question page link to
        // the correct page and to each choice's incorrect page.
        var incroectPageList = getIncorrectGenList();

        tagLeedo.add(questionPage);
        tagLeedo.add(correctPage);
        tagLeedo.addAll(incroectPageList);

        return new TagWriter(tagLeedo).toGen();
    }

    private TagPage getQuestionGen() {
        var tagPage = new TagPage(getPageid());

        // Words whose entry-test variable is not SELECT, meaning they were not tapped on the
        // precheck contents page, pass straight through this quiz.
        tagPage.setAutoPassPage(Names.PAGEID_NEXT_SYMBOL, new Condition(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), ConditionSign.NOT_EQUALS, Values.SELECT));

        tagPage.addAll(AppTagWriterConf.getLogoAndBar("Precheck Test"));

        var image = new TagImage(images.LEARNING_BG_PNG);
        tagPage.add(image);

        // Re-armed on each visit so a tap can be taken; every choice below sets it back to FALSE.
        tagPage.addSetvar(getClickableVar(), Values.TRUE);

        var tagSound = new TagSound();

        for (var i = 0; i < word.getPronunciationSize(); i++) {
            tagSound.addUrl(word.pronunciations[i].getProUrl_forService());
        }

        tagPage.add(tagSound);

        tagPage.add(new TagText(entry).withPosition(500, 300).withFont(70, "#7663e6"));


        // answer
        var answerImg = new TagImage();
        answerImg.addImagePath(system.quiz_item);
        answerImg.addImagePath(system.quiz_correct);
        answerImg.setClickable(getClickableVar(), ConditionSign.EQUALS, Values.TRUE);
        answerImg.addClickMedia(system.effect_correct);
        answerImg.addClickSetvar(getClickableVar(), Values.FALSE);
        answerImg.addEffect(EffectType.QUIZ_ITEM);
        answerImg.setLabel(answerXY.getLabel());
        answerImg.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black");
        answerImg.setPosition(new Position(answerXY.getX(), answerXY.getY()));
        // Only the answer links to the correct page; each wrong choice links to the incorrect page
        // carrying its own index.
        answerImg.setClickPage(new NextPage(getPageidCorrect()));
        tagPage.add(answerImg);

        for (var i = 0; i < wrongXY.Length && wrongXY[i] != null; i++) {
            var wrongImage = new TagImage(system.quiz_item);
            wrongImage.addImagePath(system.quiz_incorrect);
            wrongImage.setClickable(getClickableVar(), ConditionSign.EQUALS, Values.TRUE);
            wrongImage.addClickMedia(system.effect_incorrect);
            wrongImage.addClickSetvar(getClickableVar(), Values.FALSE);
            wrongImage.addEffect(EffectType.QUIZ_ITEM);
            wrongImage.setLabel(wrongXY[i].getLabel());
            wrongImage.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black");
            wrongImage.setPosition(new Position(wrongXY[i].getX(), wrongXY[i].getY()));
            wrongImage.setClickPage(new NextPage(getPageidIncorrect(i)));
            tagPage.add(wrongImage);
        }
        return tagPage;
    }

    private TagPage getCorrectGen() {
        var tagPage = new TagPage(getPageidCorrect());
        // Records the pass and adds one to the correct counter. It then moves on after 2 * 1000
        // scaled by the short rate, so a rate of 0.5 gives 1000.
        tagPage.setAutoPile(true);

        tagPage.addSetvar(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), Values.PASS);

        var image = new TagImage(system.quiz_correct);
        image.setClickable(getClickableVar(), ConditionSign.EQUALS, Values.TRUE);
        image.setLabel(answerXY.getLabel());
        image.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black");
        image.setPosition(new Position(answerXY.getX(), answerXY.getY()));

        tagPage.addAutoNextPage(Names.PAGEID_NEXT_SYMBOL, (int)(2 * 1000 * options.getShortRate()));
        tagPage.add(new TagSetVar(Names.VAR_CORRECT_CNT, "+1"));
        tagPage.add(image);
        return tagPage;

    }

    private List<TagPage> getIncorrectGenList() {
        var tagPageList = new List<TagPage>();

        for (var i = 0; i < wrongXY.Length && wrongXY[i] != null; i++) {
            // The first page shows the chosen wrong meaning, marks the word NOTPASS and moves on
            // after TIME_QUIZ_INCORRECT1. The second page then shows the correct meaning in its
            // own cell and leaves after TIME_QUIZ_INCORRECT2. Both delays are scaled by the short
            // rate.
            var tagPage = new TagPage(getPageidIncorrect(i));
            tagPage.setAutoPile(true);
            tagPage.addAutoNextPage(getPageidIncorrect2(i), (int)(AppTagWriterConf.TIME_QUIZ_INCORRECT1 * options.getShortRate()));
            tagPage.addSetvar(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), Values.NOTPASS);

            var image = new TagImage(system.quiz_incorrect);
            image.setClickable(getClickableVar(), ConditionSign.EQUALS, Values.TRUE);
            image.setLabel(wrongXY[i].getLabel());
            image.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black");
            image.setPosition(new Position(wrongXY[i].getX(), wrongXY[i].getY()));
            tagPage.add(image);
            tagPageList.Add(tagPage);

            var tagPage2 = new TagPage(getPageidIncorrect2(i));
            tagPage2.setAutoPile(true);
            tagPage2.addAutoNextPage(Names.PAGEID_NEXT_SYMBOL, (int)(AppTagWriterConf.TIME_QUIZ_INCORRECT2 * options.getShortRate()));

            var answerImg = new TagImage(system.quiz_answer);
            answerImg.setClickable(getClickableVar(), ConditionSign.EQUALS, Values.TRUE);
            answerImg.setLabel(answerXY.getLabel());
            answerImg.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black");
            answerImg.setPosition(new Position(answerXY.getX(), answerXY.getY()));
            tagPage2.add(answerImg);
            tagPageList.Add(tagPage2);
        }

        return tagPageList;
    }

    /// <summary>
    /// Maps a slot index onto a 2x2 grid: 0 and 1 sit on the row at y 450 and 2 on the row at y
    /// 600. Any other value, including -1 and 3, maps to (670, 600).
    /// </summary>
    public QuizItem getQuizItem(int idx, string label) {
        if (idx == 0) {
            return new QuizItem(330, 450, label);
        } else if (idx == 1) {
            return new QuizItem(670, 450, label);
        } else if (idx == 2) {
            return new QuizItem(330, 600, label);
        } else {
            return new QuizItem(670, 600, label);
        }
    }
}
