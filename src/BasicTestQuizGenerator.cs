/*
 * Generates one quiz round for a single word: a question page with the answer and up to three
 * wrong choices, a correct-answer page, and two feedback pages per wrong choice, all in one
 * TagDorlebex. toGenInternal first fills answerXY and wrongXY through initQuizItems, and the three
 * page builders then read those shared fields, so that call must come before them. Every page id
 * comes from the round number and the entry, and each choice's click target is built with the same
 * helper as the id of the page it leads to. Progress lives in markup variables: the clickable
 * flag, the entry's pass and wrong-count variables, the answer counters and points.
 */
using System;
using System.Collections.Generic;

public class BasicTestQuizGenerator : DataGenerator
{
    private TagWriterOptions options;
    private BasicWord word;
    private int roundnum;
    private string entry;
    /// <summary>
    /// Every page builder reads entryidx.Value, so generating pages for a word without an entry
    /// index throws InvalidOperationException.
    /// </summary>
    private int? entryidx;

    /// <summary>
    /// Together with the answer this makes at most four choices, matching the four slots of
    /// getQuizItem.
    /// </summary>
    private const int WRONG_CNT = 3;
    private QuizItem answerXY;
    /// <summary>
    /// initQuizItems fills this array from index 0 without gaps. Slots past the word's wrong count
    /// stay null, and that null ends the loops that read the array.
    /// </summary>
    private QuizItem[] wrongXY = new QuizItem[WRONG_CNT];

    public BasicTestQuizGenerator(TagWriterOptions options, BasicWord word, int roundnum) : base()
    {
        this.options = options;
        this.word = word;
        this.roundnum = roundnum;
        entry = word != null ? word.getEntry() : null;
        entryidx = word?.getEntryidx();
    }

    private string getPageid()
    {
        // Round 1 gives "basictest.R1." followed by the entry2line form of the entry. The other id
        // helpers add their suffixes to this same prefix.
        return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry);
    }

    private string getPageidIncorrect(int nextidx)
    {
        return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry) + ".incorrect" + "." + nextidx;
    }

    private string getPageidIncorrect2(int nextidx)
    {
        return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry) + ".incorrect2" + "." + nextidx;
    }

    private string getPageidCorrect()
    {
        return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry) + ".correct";
    }

    private string getClickableVar()
    {
        return "test.clickable";
    }

    public void initQuizItemsOld(Boolean isKorean)
    {
        int rightindex = UnityEngine.Random.Range(0, 3);
        Boolean setanswer = false;
        int xyindex = -1;

        int wcnt = word.getWrongCnt(isKorean);
        if (wcnt > 0)
        {
            for (int i = 0; i < wcnt && i < WRONG_CNT; i++)
            {
                if (setanswer == false)
                {
                    if ((rightindex <= i || i == wcnt - 1))
                    {
                        answerXY = getQuizItem(xyindex++, isKorean ? word.getShortmeaning() : entry);
                        setanswer = true;
                    }
                }
                wrongXY[i] = getQuizItem(xyindex++, word.getWrong(i, isKorean));
            }
        }
    }

    /// <summary>
    /// The answer goes just before wrong choice rightindex, or after the last wrong choice when
    /// rightindex is not below the count, so it lands in slot min(rightindex, wcnt). With three
    /// wrong choices and rightindex 1, wrong 0 takes slot 0, the answer slot 1, and wrongs 1 and 2
    /// slots 2 and 3. With two wrong choices and rightindex 3, the answer takes slot 2.
    /// </summary>
    public void initQuizItems(Boolean isKorean)
    {
        // Range with int arguments excludes its upper bound, so this yields 0 to 3, one value per
        // slot.
        int rightindex = UnityEngine.Random.Range(0, 4);
        Boolean setanswer = false;
        int xyindex = 0;

        // The cap at WRONG_CNT keeps the highest slot used at 3.
        int wcnt = Math.Min(word.getWrongCnt(isKorean), WRONG_CNT);
        if (wcnt > 0)
        {
            for (int i = 0; i < wcnt && i < WRONG_CNT; i++)
            {
                if (setanswer == false && rightindex == i)
                {
                    answerXY = getQuizItem(xyindex++, isKorean ? word.getShortmeaning() : entry);
                    setanswer = true;
                }
                wrongXY[i] = getQuizItem(xyindex++, word.getWrong(i, isKorean));
                if (setanswer == false && i == wcnt - 1)
                {
                    answerXY = getQuizItem(xyindex++, isKorean ? word.getShortmeaning() : entry);
                    setanswer = true;
                }
            }
        }
        // With no wrong answer the answer alone takes the first slot.
        if (setanswer == false)
        {
            answerXY = getQuizItem(xyindex++, isKorean ? word.getShortmeaning() : entry);
        }
    }

    public override String toGenInternal()
    {
        // Image words are quizzed with the entry and the non-Korean wrong choices as labels; other
        // words use the short meaning. Each call draws new slots, and the page builders below rely
        // on it having run.
        if (word.isBasicImage())
        {
            initQuizItems(false);
        }
        else
        {
            initQuizItems(true);
        }
        TagDorlebex mainDorlebex = new TagDorlebex("basicTestQuiz");
        TagPage questionPage = getQuestionGen();
        TagPage correctPage = getCorrectGen();
        List<TagPage> incorrectPages = getIncorrectGenList();
        mainDorlebex.add(questionPage);
        mainDorlebex.add(correctPage);
        mainDorlebex.addAll(incorrectPages);

        return new TagWriter(mainDorlebex).toGen();
    }

    private TagPage getQuestionGen()
    {
        TagPage mainPage = new TagPage(getPageid());
        // The question page is set to pass on to the next page when the entry's pass variable
        // reads "pass", which is the value the correct page writes.
        mainPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), ConditionSign.EQUALS, "pass"));

        //Dorlebex_BG
        mainPage.addAll(AppTagWriterConf.getLogoAndBar("Basic Test " + (roundnum == 1 ? "1st Round" : "2nd Round")));

        // background
        TagImage image = new TagImage("images/learn_intro_background.png");
        mainPage.add(image);

        // A choice responds only while this flag is "true", and every click sets it to "false", so
        // only the first choice picked leads anywhere.
        mainPage.addSetvar(getClickableVar(), "true");

        // An image word shows its first image, and only when it has one. Other words play all
        // their pronunciations and show the entry text instead.
        if (word.isBasicImage())
        {
            if (word.getImageSize() > 0)
            {
                TagImage word_image = new TagImage(word.images[0].getImgUrl_forService())
                    .withPosition(new Position(500, 300, 500, 500, false))
                    .addEffect(EffectType.FLOATING)
                    .withBorder(30);
                mainPage.add(word_image);
            }
        }
        else
        {
            TagSound sound = new TagSound();
            for (int i = 0; i < word.getPronunciationSize(); i++)
            {
                sound.addUrl(word.pronunciations[i].getProUrl_forService());
            }
            mainPage.add(sound);
            mainPage.add(new TagText(entry)
                .withPosition(500, 300)
                .withFont(100, "#7663e6")
                .addEffect(EffectType.FLOATING));
        }

        TagImage quiz_item0;

        // The answer uses the correct-state image and leads to the correct page. Its font size is
        // chosen from the label text.
        quiz_item0 = new TagImage();
        quiz_item0.addImagePath("sys_images/quiz_item.png");
        quiz_item0.addImagePath("sys_images/quiz_correct.png");
        quiz_item0.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
        quiz_item0.addClickMedia("sys_audios/effect_correct.mp3");
        quiz_item0.addClickSetvar(getClickableVar(), "false");
        quiz_item0.addEffect(EffectType.QUIZ_ITEM);
        quiz_item0.setLabel(answerXY.getLabel());
        quiz_item0.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black", "black", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular);
        quiz_item0.setPosition(new Position(answerXY.getX(), answerXY.getY()));
        quiz_item0.setClickPage(new NextPage(getPageidCorrect()));
        mainPage.add(quiz_item0);
        // Loops over the filled wrong slots; with fewer than three wrong answers the rest stay null.
        for (int i = 0; i < wrongXY.Length && wrongXY[i] != null; i++)
        {
            TagImage tag_image = new TagImage("sys_images/quiz_item.png");
            tag_image.addImagePath("sys_images/quiz_incorrect.png");
            tag_image.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
            tag_image.addClickMedia("sys_audios/effect_incorrect.mp3");
            tag_image.addClickSetvar(getClickableVar(), "false");
            tag_image.addEffect(EffectType.QUIZ_ITEM);
            tag_image.setLabel(wrongXY[i].getLabel());
            tag_image.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black", "black", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular);
            tag_image.setPosition(new Position(wrongXY[i].getX(), wrongXY[i].getY()));
            // Wrong choice i leads to the first feedback page that getIncorrectGenList builds for
            // the same i.
            tag_image.setClickPage(new NextPage(getPageidIncorrect(i)));
            mainPage.add(tag_image);
        }
        // Automation simulates a click: the parity of nextSeq alternates correct and incorrect
        // runs, and an incorrect run always goes to the feedback for wrong choice 0. A short rate
        // of 0.5 gives a delay of 500 for both the sound and the page change.
        if (options.IsAutomation())
        {
            bool isRight = options.nextSeq() % 2 == 0;
            int delayTime = (int)(1000 * options.getShortRate());
            mainPage.add(new TagSound(isRight ? "sys_audios/effect_correct.mp3" : "sys_audios/effect_incorrect.mp3").withDelay(delayTime));
            mainPage.add(new TagAutoNextPage(isRight ? getPageidCorrect() : getPageidIncorrect(0), delayTime));
        }

        return mainPage;
    }

    private TagPage getCorrectGen()
    {
        TagPage mainPage = new TagPage(getPageidCorrect());
        // Marks the entry as passed, adds one to correct_cnt and moves on after 2000 times the
        // short rate.
        mainPage.setAutoPile(true);

        mainPage.addSetvar(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), "pass");

        TagImage quiz_item0 = new TagImage("sys_images/quiz_correct.png");
        quiz_item0.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
        quiz_item0.setLabel(answerXY.getLabel());
        quiz_item0.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "white", "white", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular);
        quiz_item0.setPosition(new Position(answerXY.getX(), answerXY.getY()));
        mainPage.add(quiz_item0);

        mainPage.addAutoNextPage("$PAGEID_NEXT_SYMBOL$", (int)(2000 * options.getShortRate()));

        mainPage.add(new TagSetVar("correct_cnt", "+1"));
        // Round 1 adds 30 points; any other round number adds 10.
        mainPage.add(new TagSetVar(AppTagWriterConf.getLPointVar(), roundnum == 1 ? "+30" : "+10"));

        return mainPage;
    }

    private List<TagPage> getIncorrectGenList()
    {
        // Builds two pages per filled wrong slot. The first marks the chosen wrong choice with the
        // oops image, counts the miss and sets the entry to "notpass". After TIME_QUIZ_INCORRECT1
        // times the short rate it moves to the second page, which shows the answer at its slot and
        // then continues after TIME_QUIZ_INCORRECT2 times the rate.
        List<TagPage> incorrectPageList = new List<TagPage>();
        for (int i = 0; i < wrongXY.Length && wrongXY[i] != null; i++)
        {
            TagPage mainPage = new TagPage(getPageidIncorrect(i));
            string incorrect_page = getPageidIncorrect2(i);
            mainPage.setAutoPile(true);
            mainPage.addAutoNextPage(incorrect_page, (int)(AppTagWriterConf.TIME_QUIZ_INCORRECT1 * options.getShortRate()));

            mainPage.addSetvar(AppTagWriterConf.getBasicTestWrongCntVar(entry, entryidx.Value), "+1");
            // "notpass" replaces any earlier "pass", so the condition on this entry's question
            // page no longer holds.
            mainPage.addSetvar(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), "notpass");

            TagImage quiz_item0 = new TagImage("sys_images/quiz_incorrect.png");
            quiz_item0.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
            quiz_item0.setLabel(wrongXY[i].getLabel());
            quiz_item0.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black", "black", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular);
            quiz_item0.setPosition(new Position(wrongXY[i].getX(), wrongXY[i].getY()));
            mainPage.add(quiz_item0);

            {
                TagImage incorrect_attribute = new TagImage("sys_images/quiz_oops.png");
                incorrect_attribute.setPosition(new Position(500, 300));
                mainPage.add(incorrect_attribute);
            }

            mainPage.add(new TagSetVar("incorrect_cnt", "+1"));

            incorrectPageList.Add(mainPage); ;

            TagPage mainPage2 = new TagPage(incorrect_page);
            mainPage2.setAutoPile(true);

            mainPage2.addAutoNextPage("$PAGEID_NEXT_SYMBOL$", (int)(AppTagWriterConf.TIME_QUIZ_INCORRECT2 * options.getShortRate()));

            TagImage quiz_item2 = new TagImage("sys_images/quiz_answer.png");
            quiz_item2.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
            quiz_item2.setLabel(answerXY.getLabel());
            quiz_item2.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black", "black");
            quiz_item2.setPosition(new Position(answerXY.getX(), answerXY.getY()));
            mainPage2.add(quiz_item2);

            incorrectPageList.Add(mainPage2);
        }

        return incorrectPageList;
    }

    /// <summary>
    /// Maps a slot index to a 2x2 grid. Slots 0 and 1 sit on the upper row at x 330 and 670, and
    /// slot 2 sits lower left. Any other index, negatives included, falls to the lower right.
    /// </summary>
    public QuizItem getQuizItem(int idx, String label)
    {
        if (idx == 0)
            return new QuizItem((330), (700), label);
        if (idx == 1)
            return new QuizItem((670), (700), label);
        if (idx == 2)
            return new QuizItem(330, 850, label);
        return new QuizItem(670, 850, label);
    }
}
