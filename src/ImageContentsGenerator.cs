/*
 * Builds a slideshow of a word's images, one page each, capped by the options' maximum content
 * count when that count is positive. Pages auto-advance in order, and the last one offers a next
 * button that leaves the set. When there are several images, each page also gets a history copy
 * reachable through wrapping left and right buttons, so the images can be browsed again. History
 * pages are dropped when the without-stop option is set.
 */
using Libs;
using System;

public class ImageContentsGenerator : DataGenerator
{
    private TagWriterOptions options;

    private BasicWord word;

    public ImageContentsGenerator(TagWriterOptions options, BasicWord word)
    {
        this.options = options;
        this.word = word;
    }

    private string getPageid(int seq, int lastSeq)
    {
        // The last index gets a ".LAST" suffix, so with three images the third page id ends in
        // ".2.LAST".
        return "image." + AppTagWriterConf.entry2line(this.word.getEntry()) + "." + seq + (seq == lastSeq ? ".LAST" : "");
    }

    /// <summary>
    /// Wraps out-of-range indexes: with lastSeq 2, seq 3 becomes 0 and -1 becomes 2, so left from
    /// the first image and right from the last loop round.
    /// </summary>
    private string getPageidHis(int seq, int lastSeq)
    {
        if (seq > lastSeq)
        {
            seq = 0;
        }

        if (seq < 0)
        {
            seq = lastSeq;
        }
        return "image." + AppTagWriterConf.entry2line(this.word.getEntry()) + "." + seq + ".his" + (seq == lastSeq ? ".LAST" : "");
    }

    override public string toGenInternal()
    {
        // A word with no images yields no script.
        if (this.word.getImageSize() == 0)
        {
            return null;
        }


        TagLeedo lee = new TagLeedo("images");
        int maxLoop = this.word.getImageSize();

        if (this.options.getMaxConCnt() > 0)
        {
            maxLoop = Math.Min(this.word.getImageSize(), this.options.getMaxConCnt());
        }

        int lastValidIdx = maxLoop - 1;

        for (int idx = 0; idx < maxLoop; idx++)
        {
            TagPage pageImage = new TagPage(this.getPageid(idx, lastValidIdx));

            // If the entry already passed its test, each page auto-passes to the next-page
            // placeholder.
            pageImage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition(AppTagWriterConf.getEntryTestPassVar(this.word.getEntry(), this.word.getEntryidx().Value), ConditionSign.EQUALS, "pass"));

            pageImage.add(new TagImage(new string[] { "images/learning_bg.png" }));


            if (this.word.getPronunciationSize() > 0)
            {
                TagSound tagSound = new TagSound(new string[] { });
                // Pronunciations rotate: three images with two pronunciations play 0, 1, 0.
                tagSound.addUrl(this.word.pronunciations[idx % this.word.getPronunciationSize()].getProUrl_forService());
                pageImage.add(tagSound);
            }


            TagImage tagImage = new TagImage(new string[] { this.word.images[idx].getImgUrl_forService() });

            tagImage.withBorder(30)
                .withPosition(new Position(500, 500, 940, 940, false));

            if (this.options.IsFloating())
            {
                tagImage = tagImage.addEffect(EffectType.FLOATING);
            }


            pageImage.add(tagImage);


            // With a single image the page gets only a next button and no history page.
            if (maxLoop == 1)
            {
                pageImage
                .addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", ((int)(1000 * options.getShortRate())),false));
                lee.add(pageImage);
            }
            else
            {
                // The history copy is cloned before any navigation is added to the main page.
                TagPage pageImageHis = (TagPage)pageImage.clone();
                pageImageHis.setName(getPageidHis(idx, lastValidIdx));

                if (idx == lastValidIdx)
                {
                    // On the last main page, unless without-stop is set, the left button goes to
                    // the previous history page and the right button to the first.
                    if (!options.isWithoutStop())
                    {
                        pageImage.addAll(AppTagWriterConf
                        .getLeftButton(getPageidHis(idx - 1, lastValidIdx), ((int)(1000 * options.getShortRate()))));

                        pageImage.addAll(AppTagWriterConf
                        .getRightButton(getPageidHis(0, lastValidIdx), ((int)(1000 * options.getShortRate()))));
                    }

                    pageImage
                    .addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", ((int)(1000 * options.getShortRate())),900));
                }
                else
                {
                    // Pages before the last advance after 2200 times the rate.
                    pageImage
                    .add(new TagAutoNextPage(getPageid(idx + 1, lastValidIdx),
                                              ((int)(2200 * options.getShortRate()))));
                }

                // History buttons wait 1000 times the rate only when floating is on; otherwise
                // they appear immediately.
                pageImageHis.addAll(AppTagWriterConf
                .getLeftButton(getPageidHis(idx - 1, lastValidIdx), options.IsFloating()?
                                              ((int)(1000 * options.getShortRate())):0));

                pageImageHis.addAll(AppTagWriterConf
                .getRightButton(getPageidHis(idx + 1, lastValidIdx), options.IsFloating()?
                                              ((int)(1000 * options.getShortRate())): 0));

                pageImageHis.addAll(AppTagWriterConf
                .getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", options.IsFloating() ?
                                              ((int)(1000 * options.getShortRate())) : 0, 900));


                lee.add(pageImage);

                if (!(options.isWithoutStop()))
                {
                    lee.add(pageImageHis);
                }
            }
        }

        return new TagWriter(lee).toGen();
    }
}
