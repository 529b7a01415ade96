/*
 * Generates the tag script for one five-word set of the guess-and-check list: set N covers words
 * (N-1)*5 through N*5-1. toGenInternal builds an intro page with a background, logo, set bar,
 * optional voice and a per-set variable or command. It then hands that page to either
 * makeManyPages, which adds one page per word chained by auto-advance, or makeOnePage, which puts
 * every word card on the intro page with growing delays. Both helpers take lastWidx as the last
 * valid word index, and TagWriter renders the whole TagLeedo.
 */
using System;
using System.Collections.Generic;
using Libs;
using UnityEngine;

public class GuessAndCheckContentsGenerator : DataGenerator
{
    private const int TIME1 = 2600;

    private const int TIME2 = 1700;

    private TagWriterOptions options;

    private List<BasicWord> words;

    private int setnum;

    private bool manyPages;

    public GuessAndCheckContentsGenerator(TagWriterOptions options, List<BasicWord> words, int setnum, bool manyPages)
    {
        this.options = options;
        this.words = words;
        this.setnum = setnum;
        this.manyPages = manyPages;
    }

    private string getPageidHeaderPre()
    {
        return "guess_and_check.set" + this.setnum + ".pre";
    }

    private string getPageidHeader()
    {
        return "guess_and_check.set" + this.setnum;
    }

    /// <summary>
    /// Word pages are named by their absolute word index under the set header. Any index past
    /// lastSeq maps to the next-page placeholder, so the page after the final word leaves the set.
    /// For example, set 2 with 8 words has lastSeq 7: indexes 5 to 7 get ids and 8 becomes the
    /// placeholder.
    /// </summary>
    private string getPageid(int seq, int lastSeq)
    {
        if (seq <= lastSeq)
        {
            return getPageidHeader() + "." + seq;
        }
        else
        {
            return "$PAGEID_NEXT_SYMBOL$";
        }
    }

    override public string toGenInternal()
    {
        // A null or empty word list yields null instead of a script.
        if (this.words == null || this.words.Count <= 0)
        {
            return null;
        }



        TagLeedo lee = new TagLeedo("...");

        // Clamps the set's last index to the end of the list: setnum 2 with 8 words gives min(9,
        // 7) = 7. When the set starts past the list, as with setnum 3 and 8 words, lastWidx falls
        // below the start and no word pages are produced.
        int lastWidx = Math.Min(this.setnum * 5 - 1, (this.words.Count - 1));


        TagPage prePage = new TagPage(this.getPageidHeader());

        // 시작 대기
        prePage.add(new TagImage(new string[] { "images/learning_bg.png" }));


        prePage.addAll(AppTagWriterConf.getLogoAndBar("Guess and Check List"));


        prePage.addAll(AppTagWriterConf.getTopBar("Set " + this.setnum, 0));

        // The short option drops the set voice.
        if (!this.options.isShort())
        {
            prePage.add(new TagSound(new string[] {
                    "sys_audios/voice_set" + this.setnum + ".mp3"
                }));
        }


        // Set 1 resets the L-point variable to "0". Sets 2 and 3 issue GC1 and GC2 unless built
        // from a study check. Other set numbers add nothing here.
        if (this.setnum == 1)
        {
            prePage.add(new TagSetVar(AppTagWriterConf.getLPointVar(), "0"));
        }
        else if (this.setnum == 2)
        {
            if (options != TagWriterOptions.FROM_STUDYCHECK)
            {
                prePage.add(new TagCommand("GC1"));
            }
        }
        else if (this.setnum == 3)
        {
            if (options != TagWriterOptions.FROM_STUDYCHECK)
            {
                prePage.add(new TagCommand("GC2"));
            }
        }

        lee.add(prePage);


        if (manyPages)
        {
            makeManyPages(lee, prePage, lastWidx);
        }
        else
        {
            makeOnePage(lee, prePage, lastWidx);
        }


        return new TagWriter(lee).toGen();
    }

    private void makeManyPages(TagLeedo tagLeedo, TagPage tagPage, int lastSeq)
    {
        // The intro auto-advances to the set's first word page after 100 when short, else after
        // 1000. If that index is beyond lastSeq, the target is the placeholder.
        tagPage.add(new TagAutoNextPage(getPageid((this.setnum - 1) * 5, lastSeq), (options.isShort() ? 100 : 1000)));

        int start = (this.setnum - 1) * 5;
        int end = this.setnum * 5;

        // The loop stops early at the end of the list, so a short last set yields fewer pages.
        for (int seq = start; seq < end; seq++)
        {
            if (seq >= words.Count)
            {
                break;
            }

            BasicWord w = words[seq];

            tagPage = new TagPage(this.getPageid(seq, lastSeq));

            // Once this word's entry-test variable equals "pass", the page is auto-passed toward
            // the following word's id.
            tagPage.setAutoPassPage(getPageid(seq + 1, lastSeq), new Condition(AppTagWriterConf.getEntryTestPassVar(w.getEntry(), w.getEntryidx().Value), ConditionSign.EQUALS, "pass"));

            tagPage.setAutoPile(true);


            // Cards are stacked 120 apart from y 300, so the fifth word of a set sits at 780.
            int y = 300 + 120 * (seq - start);

            int time = 0;
            // The first word waits TIME1 and later ones wait TIME2, each scaled by the short rate.
            if (seq == start)
            {
                time = ((int)(TIME1 * this.options.getShortRate()));
            }
            else
            {
                time = ((int)(TIME2 * this.options.getShortRate()));
            }


            TagImage tagImage = new TagImage(new string[] { "sys_images/precheck_card_transparent.png" });

            tagImage.setLabel(w.getEntry());
            tagImage.setFont(80, "#7663e6");
            tagImage.setPosition(new Position(500, y));
            tagPage.add(tagImage);


            TagSound tagSound = new TagSound(new string[] { });
            for (int i = 0; i < w.getPronunciationSize(); i++)
            {
                tagSound.addUrl(w.pronunciations[i].getProUrl_forService());
            }
            tagPage.add(tagSound);

            // Non-final words auto-advance. The final word instead gets a next button with a
            // 1000-scaled delay, whose target is the placeholder.
            if (seq < lastSeq)
            {
                tagPage.add(new TagAutoNextPage(getPageid((seq) + 1, lastSeq), time));

            }
            else
            {
                tagPage.addAll(AppTagWriterConf.getNextButton(this.options, getPageid((seq) + 1, lastSeq), ((int)(1000 * this.options.getShortRate())), false));
            }


            tagLeedo.add(tagPage);
        }
    }

    /// <summary>
    /// Places all cards of the set on the passed intro page rather than on separate pages. The
    /// first pass measures the longest entry, counting null words or entries as length 0.
    /// </summary>
    private void makeOnePage(TagLeedo tagLeedo, TagPage tagPage, int lastSeq)
    {
        int start = (this.setnum - 1) * 5;
        int end = this.setnum * 5;

        int time = 0;
        int maxWordLength = 0;

        for (int seq = start; seq < end; seq++)
        {
            if (seq >= words.Count)
            {
                break;
            }

            maxWordLength = Math.Max((words[seq] != null) ? (words[seq].getEntry() != null ? (words[seq].getEntry().Length) : 0) : 0, maxWordLength);
        }


        for (int seq = start; seq < end; seq++)
        {
            if (seq >= words.Count)
            {
                break;
            }

            BasicWord w = words[seq];

            int y = 300 + 120 * (seq - start);

            time = 0;
            // The delay is cumulative: with a rate of 1 the cards appear at 2600, 4300, 6000, 7700
            // and 9400, with each term cast to int before summing.
            for (int i = start; i <= seq; i++)
            {
                if (i == start)
                {
                    time += ((int)(TIME1 * this.options.getShortRate()));
                }
                else
                {
                    time += ((int)(TIME2 * this.options.getShortRate()));
                }
            }

            TagImage tagImage = new TagImage(new string[] { "sys_images/precheck_card_transparent.png" });

            tagImage.setLabel(w.getEntry());
            tagImage.setFont(80, "#7663e6");
            tagImage.setPosition(new Position(500, y));
            tagImage.setDelay(time);
            tagPage.add(tagImage);


            TagSound tagSound = new TagSound(new string[] { });
            for (int i = 0; i < w.getPronunciationSize(); i++)
            {
                tagSound.addUrl(w.pronunciations[i].getProUrl_forService());
                // Each word's sound shares its card's delay, so the pronunciation plays as the
                // card appears.
                tagSound.setDelay(time);
            }
            tagPage.add(tagSound);
        }

        // The next button waits the last card's delay plus 1000 times the rate. If no word was
        // placed, time stays 0.
        tagPage.addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", ((int)(time+1000 * this.options.getShortRate())), false));
    }
}
