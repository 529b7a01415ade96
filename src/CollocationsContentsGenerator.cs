/*
 * Generates the collocation pages for one word as a TagDorlebex with up to three pages per
 * collocation. A normal page shows the image and the first sound, a next page plays the remaining
 * sounds with captions, and a history page is for browsing back and forth. toGenInternal creates
 * each page, and makePageGen fills it by page type, position and options, then reports whether to
 * keep it. Page ids wrap at both ends, so navigation from the first or last collocation cycles
 * through the set, and a word without collocations yields null.
 */
using System;

public class CollocationsContentsGenerator : DataGenerator
{
    private TagWriterOptions options;
    private BasicWord word;

    public CollocationsContentsGenerator(TagWriterOptions options, BasicWord word)
    {
        this.options = options;
        this.word = word;
    }

    private String getPageid(int seq, int lastSeq)
    {
        // An out-of-range seq wraps around. With lastSeq 2, seq 3 becomes 0 and seq -1 becomes 2,
        // giving an id ending ".2.LAST". Only the last index carries ".LAST".
        if (seq > lastSeq) seq = 0;
        if (seq < 0) seq = lastSeq;
        return "collocations." + AppTagWriterConf.entry2line(word.getEntry()) + "." + seq + (seq == lastSeq ? ".LAST" : "");
    }

    private String getPageidHis(int seq, int lastSeq)
    {
        if (seq > lastSeq) seq = 0;
        if (seq < 0) seq = lastSeq;
        return "collocations." + AppTagWriterConf.entry2line(word.getEntry()) + ".his." + seq + (seq == lastSeq ? ".LAST" : "");
    }

    private String getPageidNext(int seq, int lastSeq)
    {
        if (seq > lastSeq) seq = 0;
        if (seq < 0) seq = lastSeq;
        return "collocations." + AppTagWriterConf.entry2line(word.getEntry()) + ".next." + seq + (seq == lastSeq ? ".LAST" : "");
    }

    public override string toGenInternal()
    {
        if (word.getCollocationSize() == 0)
        {
            // A null result makes DataGeneratorLinker.add reject this generator.
            return null;
        }
        TagDorlebex mainDorlebex = new TagDorlebex("collocations");
        int collocationCnt = word.getCollocationSize();
        // A positive maximum caps the count: five collocations with a maximum of 3 give indexes 0
        // to 2.
        if (options.getMaxConCnt() > 0)
        {
            collocationCnt = Math.Min(collocationCnt, options.getMaxConCnt());
        }
        int lastIndex = collocationCnt - 1;
        for (int i = 0; i < collocationCnt; i++)
        {
            Collocation collocation = word.collocations[i];

            TagPage mainPage = new TagPage(getPageid(i, lastIndex), PageType.NORMAL);
            mainPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition(
                AppTagWriterConf.getEntryTestPassVar(word.getEntry(), word.getEntryidx().Value),
                ConditionSign.EQUALS, "pass"));
            if (makePageGen(mainPage, collocation, i, lastIndex) == true)
            {
                mainDorlebex.add(mainPage);
            }

            TagPage mainPage2 = new TagPage(getPageidNext(i, lastIndex), PageType.NEXT);
            if (makePageGen(mainPage2, collocation, i, lastIndex) == true)
            {
                mainDorlebex.add(mainPage2);
            }

            // History pages are made only when stopping is allowed. They are the targets of the
            // left and right buttons, which are left out in the same mode.
            if (options.isWithoutStop() == false)
            {
                TagPage mainPage3 = new TagPage(getPageidHis(i, lastIndex), PageType.HISTORY);
                if (makePageGen(mainPage3, collocation, i, lastIndex) == true)
                {
                    mainDorlebex.add(mainPage3);
                }
            }
        }
        return new TagWriter(mainDorlebex).toGen();
    }

    /// <summary>
    /// Returns false only for a history page when there is a single collocation, so that page is
    /// dropped. Next pages are auto-piled and get no background.
    /// </summary>
    private Boolean makePageGen(TagPage tagPage, Collocation collocation, int seq, int lastSeq)
    {
        if (tagPage.isNext())
        {
            tagPage.setAutoPile(true);
        }

        if (tagPage.isNormalOrHistory())
        {
            tagPage.add(new TagImage("images/learning_bg.png"));
        }

        // The first sound goes to sound1 for the normal page, the rest to sound2 for the next
        // page, and every sound to sound3 for the history page.
        TagSound sound1 = new TagSound();
        TagSound sound2 = new TagSound();
        TagSound sound3 = new TagSound();
        if (collocation.SNT_sounds != null)
        {
            for (int i = 0; i < collocation.SNT_sounds.Count; i++)
            {
                if (i == 0)
                {
                    sound1.addUrl(collocation.SNT_sounds[i].getUrlForService());
                }
                else
                {
                    sound2.addUrl(collocation.SNT_sounds[i].getUrlForService());
                }
                sound3.addUrl(collocation.SNT_sounds[i].getUrlForService());
            }
        }

        if (tagPage.isNormal())
        {
            tagPage.add(sound1.withStopNextPage(getPageidNext(seq, lastSeq), (int)(150 * options.getShortRate())));
        }
        else if (tagPage.isNext())
        {
            // A single collocation continues to the next page. The last of several offers history
            // navigation and a next button after 3000 times the rate. Any other collocation
            // returns to the normal page of the following one after 1200 times the rate.
            if (lastSeq == 0)
            {
                sound2.withStopNextPage("$PAGEID_NEXT_SYMBOL$");
            }
            else if (seq == lastSeq)
            {
                if (options.isWithoutStop() == false)
                {
                    tagPage.addAll(AppTagWriterConf.getLeftButton(getPageidHis(seq - 1, lastSeq), (int)(3000 * options.getShortRate())));
                    tagPage.addAll(AppTagWriterConf.getRightButton(getPageidHis(seq + 1, lastSeq), (int)(3000 * options.getShortRate())));
                }
                tagPage.addAll(AppTagWriterConf.getNextButton(options, "$PAGEID_NEXT_SYMBOL$", (int)(3000 * options.getShortRate()), true));
            }
            else
            {
                sound2.withStopNextPage(getPageid(seq + 1, lastSeq), (int)(1200 * options.getShortRate()));
            }
            tagPage.add(sound2);
        }
        else if (tagPage.isHistory())
        {
            tagPage.add(sound3);
            if (options.isWithoutStop() == false)
            {
                // With floating on, the buttons appear after 1200 times the rate; otherwise they
                // have no delay.
                tagPage.addAll(AppTagWriterConf.getLeftButton(getPageidHis(seq - 1, lastSeq), options.IsFloating() ? (int)(1200 * options.getShortRate()) : 0));
                tagPage.addAll(AppTagWriterConf.getRightButton(getPageidHis(seq + 1, lastSeq), options.IsFloating() ? (int)(1200 * options.getShortRate()) : 0));
            }
            tagPage.addAll(AppTagWriterConf.getNextButton(options, "$PAGEID_NEXT_SYMBOL$", options.IsFloating() ? (int)(1200 * options.getShortRate()) : 0, true));
        }

        if (collocation.getImgSize() > 0)
        {
            TagImage collocationImg = new TagImage(collocation.SNT_IMGs[0].getImgUrl_forService())
                .withBorder(30)
                .withPosition(new Position(500, 430, 1000, 700, false));
            if (options.IsFloating() == true)
            {
                collocationImg = collocationImg.addEffect(EffectType.FLOATING);
            }
            // The image is built for every page type but is added only to normal and history
            // pages.
            if (tagPage.isNormalOrHistory())
            {
                tagPage.add(collocationImg);
            }
        }

        if (tagPage.isNextOrHistory())
        {
            TagImage b_image = new TagImage("sys_images/black_40t.png").withPosition(new Position(500, 900, 1000, 160, true));
            if (options.IsFloating() == true)
            {
                b_image = b_image.addEffect(EffectType.FLOATING);
            }
            tagPage.add(b_image);

            // At rate 1 the captions on the dark bar run as: the text from 0 to 1500, the meaning
            // from 1600 to 2500, then the text again from 2600.
            TagText snt_text1 = new TagText(collocation.SNT_text).withDelay(0, (int)(1500 * options.getShortRate())).withPosition(500, 900).withFont(60, "white", "#f3eb96", FontName.NEX_ON_Lv1_Gothic_Low_OTFBold);
            if (options.IsFloating() == true)
            {
                snt_text1 = snt_text1.addEffect(EffectType.FLOATING);
            }
            tagPage.add(snt_text1);

            tagPage.add(new TagText(collocation.SNT_meaning).withDelay((int)(1600 * options.getShortRate()), (int)(2500 * options.getShortRate())).withPosition(500, 900).withFont(60, "white", "#f3eb96", FontName.NEX_ON_Lv1_Gothic_Low_OTFBold));
            tagPage.add(new TagText(collocation.SNT_text).withDelay((int)(2600 * options.getShortRate())).withPosition(500, 900).withFont(60, "white", "#f3eb96", FontName.NEX_ON_Lv1_Gothic_Low_OTFBold));
        }

        return tagPage.isNormalOrNext() || (tagPage.isHistory() && lastSeq > 0);
    }
}
