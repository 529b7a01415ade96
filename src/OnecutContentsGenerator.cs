/*
 * Builds a sentence sequence for one word, capped by the options' maximum content count when that
 * count is positive. Each sentence gets three pages. The main page shows the background, sentence
 * image and sound. The follow-up page shows the caption and replays the sound. The history page is
 * for browsing back, with a translation and left and right buttons. A main page leads to its
 * follow-up when the sound stops, each follow-up leads to the next main page, and the final one
 * ends with a next button. All three id helpers wrap out-of-range indexes so that navigation
 * loops.
 */
using System;
using System.Collections.Generic;
using Libs;

public class OnecutContentsGenerator : DataGenerator
{
    private TagWriterOptions options;

    private BasicWord word;

    public OnecutContentsGenerator(TagWriterOptions options, BasicWord word)
    {
        this.options = options;
        this.word = word;
    }

    /// <summary>
    /// Wraps out-of-range indexes: with lastSeq 2, -1 becomes 2 and 3 becomes 0. The last index is
    /// suffixed ".LAST".
    /// </summary>
    private string getPageid(int seq, int lastSeq)
    {
        if (seq < 0)
        {
            seq = lastSeq;
        }
        else if (seq > lastSeq)
        {
            seq = 0;
        }

        return "onecut." + AppTagWriterConf.entry2line(word.getEntry()) + "." + seq + (seq == lastSeq ? ".LAST" : "");
    }

    private string getPageidHis(int seq, int lastSeq)
    {
        if (seq < 0)
        {
            seq = lastSeq;
        }
        else if (seq > lastSeq)
        {
            seq = 0;
        }
        return "onecut." + AppTagWriterConf.entry2line(this.word.getEntry()) + ".his." + seq + (seq == lastSeq ? ".LAST" : "");
    }

    private string getPageidNext(int seq, int lastSeq)
    {
        if (seq < 0)
        {
            seq = lastSeq;
        }
        else if (seq > lastSeq)
        {
            seq = 0;
        }
        return "onecut." + AppTagWriterConf.entry2line(this.word.getEntry()) + ".next." + seq + (seq == lastSeq ? ".LAST" : "");
    }

    override public string toGenInternal()
    {
        // A word with no sentences yields null.
        if (this.word.getSentenceSize() == 0)
        {
            return null;
        }

        TagLeedo lee = new TagLeedo("onecut");

        int maxLoop = this.word.getSentenceSize();

        if (this.options.getMaxConCnt() > 0)
        {
            maxLoop = Math.Min(this.word.getSentenceSize(), this.options.getMaxConCnt());
        }

        int lastValidIdx = maxLoop - 1;

        for (int idx = 0; idx < maxLoop; idx++)
        {

            Sentence s = this.word.sentences[idx];

            TagPage page = new TagPage(this.getPageid(idx, lastValidIdx));

            // If the entry passed its test, the main page auto-passes to the skip-to placeholder
            // rather than the next-page one.
            page.setAutoPassPage("$PAGEID_SKIPTO_SYMBOL$", new Condition(AppTagWriterConf.getEntryTestPassVar(this.word.getEntry(), this.word.getEntryidx().Value), ConditionSign.EQUALS, "pass"));

            TagPage nextPage = new TagPage(getPageidNext(idx, lastValidIdx));

            nextPage.setAutoPile(true);

            TagPage his = new TagPage(getPageidHis(idx, lastValidIdx));

            page.add(new TagImage(new string[] { "images/learning_bg.png" }));

            his.add(new TagImage(new string[] { "images/learning_bg.png" }));

            TagSound tagSound = new TagSound(new string[] { });

            // A sentence with no sound list yields an empty sound tag.
            if (this.word.sentences[idx].SNT_sounds != null)
            {
                for (int i = 0; i < s.SNT_sounds.Count; i++)
                {
                    tagSound.addUrl(s.SNT_sounds[i].getUrlForService());
                }
            }

            // Both clones, for the follow-up and history pages, are taken before withStopNextPage
            // is applied to the original.
            TagSound tagSound2 = tagSound.clone() as TagSound;

            TagSound tagSound3 = tagSound.clone() as TagSound;

            // When the sound stops, the page moves to this sentence's follow-up after 512 times
            // the rate.
            page.add(tagSound.withStopNextPage(getPageidNext(idx, lastValidIdx),((int)(512 * options.getShortRate()))));


            // A translucent bar at y 900 sits behind the caption, on both the main and history
            // pages.
            page.add(new TagImage(new string[] { "sys_images/black_40t.png" })
                     .withPosition(new Position(500, 900, 1000, 160, true))
                     .addEffect(EffectType.FLOATING));
            his.add(new TagImage(new string[] { "sys_images/black_40t.png" })
                    .withPosition(new Position(500, 900, 1000, 160, true))
                    .addEffect(EffectType.FLOATING));


            // A single sentence's follow-up shows the translation and a next button, with no
            // replayed sound and no history page.
            if (maxLoop == 1)
            {

            	nextPage
				.addAll(AppTagWriterConf.getTranslation(this.word.sentences[idx].SNT_meaning, ((int)(options.IsFloating() ? 1000 *options.getShortRate() : 0))));

            	nextPage
                .addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", ((int)(options.IsFloating() ? 1000 *options.getShortRate() : 0)),true));
            }
            else if (idx == lastValidIdx)
            {
                nextPage.add(tagSound2);

                // The last of several sentences replays its sound. Unless without-stop is set, it
                // also shows the translation, a left button to the previous history page and a
                // right button to the first.
                if (!options.isWithoutStop())
                {
                    nextPage
					.addAll(AppTagWriterConf.getTranslation(this.word.sentences[idx].SNT_meaning, ((int)(options.IsFloating() ? 1000 *options.getShortRate() : 0))));

                    nextPage
                    .addAll(AppTagWriterConf.getLeftButton(getPageidHis(idx - 1, lastValidIdx), ((int)(options.IsFloating() ? 1000 * options.getShortRate() : 0))));

                    nextPage
                    .addAll(AppTagWriterConf.getRightButton(getPageidHis(idx + 1, lastValidIdx), ((int)(options.IsFloating() ? 1000 * options.getShortRate() : 0))));

                }

                nextPage
                .addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", ((int)(options.IsFloating() ? 1000 *options.getShortRate() : 0)),true));
            }
            else
            {
                // Middle sentences replay the sound; when it stops, the page moves to the next
                // sentence's main page after 501 times the rate.
                nextPage.add(tagSound2.withStopNextPage(getPageid(idx + 1, lastValidIdx), ((int)(501 * options.getShortRate()))));
            }

            his.add(tagSound3);
            if (!options.isWithoutStop())
            {
                // The history translation and arrows wait 1000 times the rate regardless of
                // floating; only the next button's delay depends on floating.
                his.addAll(AppTagWriterConf.getTranslation(this.word.sentences[idx].SNT_meaning,((int)(1000*options.getShortRate()))));
                his.addAll(AppTagWriterConf.getLeftButton(getPageidHis(idx - 1, lastValidIdx),((int)(1000*options.getShortRate()))));
                his.addAll(AppTagWriterConf.getRightButton(getPageidHis(idx + 1, lastValidIdx),((int)(1000*options.getShortRate()))));
                his.addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", ((int)(options.IsFloating() ? 1000 *options.getShortRate() : 0)),true));
            }

            // Only the first image of the sentence is shown.
            if (this.word.sentences[idx].getImgSize() > 0)
            {

                TagImage tagImage = new TagImage(new string[] { this.word.sentences[idx].SNT_IMGs[0].getImgUrl_forService() })
                .withBorder(20)
                .withPosition(new Position(500, 430, 700, 700, false));
                if (options.IsFloating())
                {
                    tagImage = tagImage.addEffect(EffectType.FLOATING);
                }



                page.add(tagImage);
                his.add(tagImage);

            }

            // The sentence is passed to StringCutter with 45. One piece shows the whole sentence
            // at y 900. Two or more pieces show the first two at y 860 and 940 around the bar, and
            // any further pieces are not shown.
            List<String> cuttedS = StringCutter.cutInHalfIfLong(s.SNT_text, 45);
            if (cuttedS != null && cuttedS.Count > 0)
            {
                if (cuttedS.Count == 1)
                {
                    TagText tagText = new TagText(s.SNT_text)
                    .withPosition(500, 900)
                    .withAlign(Halign.CENTER)
                    .withFont(60, "#FFFFFF", "#f3eb96");

                    if (options.IsFloating())
                    {
                        tagText = tagText.addEffect(EffectType.FLOATING);
                    }

                    // The same text objects are added to both the follow-up and the history page.
                    nextPage.add(tagText);
                    his.add(tagText);
                }
                else if (cuttedS.Count >= 2)
                {
                    TagText tagText = new TagText(cuttedS[0])
                    .withPosition(500, 860)
                    .withAlign(Halign.CENTER)
                    .withFont(60, "#FFFFFF", "#f3eb96");

                    if (options.IsFloating())
                    {
                        tagText = tagText.addEffect(EffectType.FLOATING);
                    }

                    TagText tagText2 = new TagText(cuttedS[1])
                    .withPosition(500, 940)
                    .withAlign(Halign.CENTER)
                    .withFont(60, "#FFFFFF", "#f3eb96");

                    if (options.IsFloating())
                    {
                        tagText2 = tagText2.addEffect(EffectType.FLOATING);
                    }

                    nextPage.add(tagText);
                    his.add(tagText);

                    nextPage.add(tagText2);
                    his.add(tagText2);
                }
            }


            lee.add(page);
            lee.add(nextPage);

            // History pages are kept only when there is more than one sentence and without-stop is
            // off.
            if (maxLoop > 1 && !options.isWithoutStop())
            {
                lee.add(his);
            }
        }

        return new TagWriter(lee).toGen();
    }
}
