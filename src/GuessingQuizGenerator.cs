/*
 * Builds a two-choice meaning quiz for one word: the word is shown with its pronunciation and two
 * labelled cards, the short meaning and at most one wrong meaning. initQuizItems must run first,
 * because it randomly assigns the answer and the wrong meaning to the two slots that every page
 * reads through answerXY and wrongXY. A correct click leads to a page that records a pass and adds
 * a point. A wrong click leads through two feedback pages. Both paths end on a meaning page whose
 * next button leaves the quiz.
 */
using System;
using System.Collections.Generic;
using Libs;
using UnityEngine;

public class GuessingQuizGenerator : DataGenerator
{
    private TagWriterOptions options;

    private BasicWord word;

    /// <summary>
    /// Caps the wrong choices at one, so wrongXY has a single slot.
    /// </summary>
    private const int WRONG_CNT = 1;

    private String entry;

    private int? entryidx;

    private QuizItem answerXY = null;

    private QuizItem[] wrongXY = new QuizItem[WRONG_CNT];

    public GuessingQuizGenerator(TagWriterOptions options, BasicWord word)
    {
        this.options = options;
        this.word = word;

        // entry and entryidx are cached from the word for page ids and variable names; entryidx is
        // later read with .Value.
        this.entry = (word != null) ? word.getEntry() : entry;
        this.entryidx = (word == null) ? null : word.getEntryidx();
    }

    private String getPageid()
    {
        return "quessingquiz." + AppTagWriterConf.entry2line(entry);
    }

    private String getPageidIncorrect(int nextidx)
    {
        return "quessingquiz." + AppTagWriterConf.entry2line(entry) + ".incorrect." + nextidx;
    }

    private String getPageidIncorrect2(int nextidx)
    {
        return "quessingquiz." + AppTagWriterConf.entry2line(entry) + ".incorrect2." + nextidx;
    }

    private String getPageidCorrect()
    {
        return "guessingquiz." + AppTagWriterConf.entry2line(entry) + ".correct";
    }

    private String getPageidMeaning()
    {
        return "quessingquiz." + AppTagWriterConf.entry2line(entry) + ".meaning";
    }

    /// <summary>
    /// Shared by the pages: it is set to "true" when a page with clickable cards opens and to
    /// "false" by the first click, so only one card responds.
    /// </summary>
    private String getClickableVar()
    {
        return "var.guesssingquiz.clickable";
    }

    public void initQuizItems()
    {

        // Random.Range with ints excludes the upper bound, so correctIdx is 0 or 1.
        int correctIdx = UnityEngine.Random.Range(0, 1 + 1);

        bool isCorrectAssigned = false;


        int i_xy = 0;

        // If the word has no wrong meanings, wrongXY[0] stays null and the answer alone takes slot
        // 0 below.
        int wrongCount = Math.Min(word.getWrongCnt(true), WRONG_CNT);

        if (wrongCount > 0)
        {


            // With one wrong meaning, correctIdx 0 puts the answer in slot 0 (y 600) and the wrong
            // one in slot 1 (y 750). With correctIdx 1 the wrong one is placed first, and the i ==
            // wrongCount - 1 branch puts the answer in slot 1.
            for (int i = 0; i < wrongCount; i++)
            {

                if (!isCorrectAssigned && correctIdx == i)
                {
                    answerXY = getQuizItem(i_xy++, word.getShortmeaning());
                    isCorrectAssigned = true;

                }

                wrongXY[i] = getQuizItem(i_xy++, word.getWrong(i, true));

                if (!isCorrectAssigned && i == wrongCount - 1)
                {
                    answerXY = getQuizItem(i_xy++, word.getShortmeaning());
                    isCorrectAssigned = true;

                }
            }

        }

        // Reached when the word has no wrong meanings, so the answer takes slot 0.
        if (!isCorrectAssigned)
        {
            answerXY = getQuizItem(i_xy++, word.getShortmeaning());
        }

    }

    override public string toGenInternal()
    {

        // Must precede the page builders, which read answerXY and wrongXY.
        initQuizItems();


        TagLeedo lee = new TagLeedo("guessingQuiz");

        TagPage question = getQuestion();
        TagPage correct = getCorrect();

        List<TagPage> incorrectList = getIncorrectList();

        lee.add(question);
        lee.add(correct);
        lee.addAll(incorrectList);
        lee.add(getMeaning());

        return new TagWriter(lee).toGen();
    }

    private TagPage getQuestion()
    {
        TagPage question = new TagPage(getPageid());

        // An already-passed entry skips the question straight to the next-page placeholder.
        question.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition(AppTagWriterConf.getEntryTestPassVar(this.entry, this.entryidx.Value), ConditionSign.EQUALS, "pass"));

        question.addAll(AppTagWriterConf.getLogoAndBar("Guessing Quiz"));

        question.add(new TagImage(new string[] { "images/learning_bg.png" }));


        question.addSetvar(this.getClickableVar(), "true");


        TagSound tagSound = new TagSound(new string[] { });
        for (int i = 0; i < this.word.getPronunciationSize(); i++)
        {
            tagSound.addUrl(this.word.pronunciations[i].getProUrl_forService());
        }
        question.add(tagSound);

        question.add(new TagText(entry).withPosition(500, 300)
                    .withFont(100, "#7663e6"));


        // The answer card, clicked while clickable is "true", plays the correct effect, clears
        // clickable and goes to the correct page.
        TagImage tagImage = new TagImage();

        tagImage.addImagePath("sys_images/quiz_item.png");
        tagImage.addImagePath("sys_images/quiz_correct.png");

        tagImage.setClickable(getClickableVar(), Libs.ConditionSign.EQUALS, "true");
        tagImage.addClickMedia("sys_audios/effect_correct.mp3");
        tagImage.addClickSetvar(getClickableVar(), "false");
        tagImage.addEffect(EffectType.QUIZ_ITEM);

        tagImage.setLabel(answerXY.getLabel());
        tagImage.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black");

        tagImage.setPosition(new Position((answerXY.getX()), (answerXY.getY())));
        tagImage.setClickPage(new NextPage(getPageidCorrect()));



        question.add(tagImage);

        // The loop stops at the first null slot, so a word without wrong meanings shows only the
        // answer card.
        for (int i = 0; i < wrongXY.Length && wrongXY[i] != null; i++)
        {

            tagImage = new TagImage(new string[] { "sys_images/quiz_item.png"});
            tagImage.addImagePath("sys_images/quiz_incorrect.png");

            tagImage.setClickable(getClickableVar(), Libs.ConditionSign.EQUALS, "true");
            tagImage.addClickMedia("sys_audios/effect_incorrect.mp3");
            tagImage.addClickSetvar(getClickableVar(), "false");
            tagImage.addEffect(EffectType.QUIZ_ITEM);

            tagImage.setLabel(wrongXY[i].getLabel());
            tagImage.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black");

            tagImage.setPosition(new Position((wrongXY[i].getX()), (wrongXY[i].getY())));
            tagImage.setClickPage(new NextPage(getPageidIncorrect(i)));

            question.add(tagImage);

        }

        // In automation mode no click is needed. Even nextSeq values take the correct path and odd
        // ones take the first incorrect page, after 1000 times the short rate.
        if (options.IsAutomation())
        {
            bool pass = (options.nextSeq() % 2 == 0);

            int delay = ((int)(1000 * options.getShortRate()));

            question.add(new TagSound(new string[] { pass ? "sys_audios/effect_correct.mp3" : "sys_audios/effect_incorrect.mp3" }).withDelay(delay));
            question.add(new TagAutoNextPage(pass ? getPageidCorrect() : getPageidIncorrect(0), delay));
        }


        return question;
    }

    private TagPage getCorrect()
    {

        TagPage correct = new TagPage(getPageidCorrect());

        correct.setAutoPile(true);

        // Records a pass in this entry's guessing-quiz variable, adds one L-point through "+1" and
        // moves to the meaning page after 2000 times the rate.
        correct.addSetvar(AppTagWriterConf.getGuessingQuizPassVar(entry, entryidx.Value), "pass");

        TagImage tagImage = new TagImage(new string[] { "sys_images/quiz_correct.png" });
        tagImage.setClickable(getClickableVar(), Libs.ConditionSign.EQUALS, "true");
        tagImage.setLabel(answerXY.getLabel());
        tagImage.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "white");
        tagImage.setPosition(new Position(answerXY.getX(), answerXY.getY()));
        correct.addAutoNextPage(getPageidMeaning(), (int)(2000 * options.getShortRate()));

        correct.add(tagImage);

        correct.add(new TagSetVar(AppTagWriterConf.getLPointVar(), "+1"));

        return correct;
    }

    /// <summary>
    /// Produces two pages for each wrong slot. The first marks the quiz variable "notpass" and
    /// shows the chosen wrong card; the second shows the answer card. They chain on to the meaning
    /// page with TIME_QUIZ_INCORRECT1 and TIME_QUIZ_INCORRECT2 delays, scaled by the short rate.
    /// </summary>
    private List<TagPage> getIncorrectList()
    {

        List<TagPage> incorrectList = new List<TagPage>();


        for (int i = 0; i < wrongXY.Length && wrongXY[i] != null; i++)
        {

            TagPage incorrect = new TagPage(getPageidIncorrect(i));
            incorrect.setAutoPile(true);
            incorrect.addAutoNextPage(getPageidIncorrect2(i), (int)(AppTagWriterConf.TIME_QUIZ_INCORRECT1 * options.getShortRate()));
            incorrect.addSetvar(AppTagWriterConf.getGuessingQuizPassVar(entry, entryidx.Value), "notpass");

            TagImage tagImage = new TagImage(new string[] { "sys_images/quiz_incorrect.png" });
            tagImage.setClickable(getClickableVar(), Libs.ConditionSign.EQUALS, "true");

            tagImage.setLabel(wrongXY[i].getLabel());
            tagImage.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black");
            tagImage.setPosition(new Position(wrongXY[i].getX(), wrongXY[i].getY()));
            incorrect.add(tagImage);

            incorrectList.Add(incorrect);




            TagPage incorrect2 = new TagPage(getPageidIncorrect2(i));
            incorrect2.setAutoPile(true);
            incorrect2.addAutoNextPage(getPageidMeaning(), (int)(AppTagWriterConf.TIME_QUIZ_INCORRECT2 * options.getShortRate()));


            tagImage = new TagImage(new string[] {"sys_images/quiz_answer.png" });
            tagImage.setClickable(getClickableVar(), Libs.ConditionSign.EQUALS, "true");

            tagImage.setLabel(answerXY.getLabel());
            tagImage.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black");

            tagImage.setPosition(new Position(answerXY.getX(),answerXY.getY()));



            incorrect2.add(tagImage);

            incorrectList.Add(incorrect2);

        }

        return incorrectList;
    }

    /// <summary>
    /// Only two positions exist: slot 0 at (500, 600) and every other index at (500, 750).
    /// </summary>
    public QuizItem getQuizItem(int idx, String label)
    {
        if (idx == 0)
        {
            return new QuizItem(500, 600, label);
        }
        else
        {
            return new QuizItem(500, 750, label);
        }
    }

    private TagPage getMeaning()
    {
        TagPage meaning = new TagPage(getPageidMeaning());

        meaning.addAll(AppTagWriterConf.getLogoAndBar("Entry Meaning"));


        TagImage tagImage = new TagImage(new string[] { "images/learning_bg.png" });
        meaning.add(tagImage);

        // Clickable is reset to "true" when the meaning page opens.
        meaning.addSetvar(this.getClickableVar(), "true");

        TagSound tagSound = new TagSound(new string[] { });
        for (int i = 0; i < this.word.getPronunciationSize(); i++)
        {
            tagSound.addUrl(this.word.pronunciations[i].getProUrl_forService());
        }
        meaning.add(tagSound);

        meaning.add(new TagText(entry).withPosition(500, 300)
                    .withFont(100, "#7663e6"));
        // The full meaning goes below the entry, at y 500.
        meaning.add(new TagText(word.getMeaning()).withPosition(500, 500)
                    .withFont(75, "#000000"));

        // The next button appears after 500 times the rate and leaves the quiz.
        meaning.addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", ((int)(500 * options.getShortRate())),false));


        return meaning;
    }

}
