/*
 * Generates the restudy walk-through over a list of words. Each word gets a NORMAL page showing
 * the entry, meaning, images and pronunciation, and a NEXT page that adds the example sentence or
 * the etymology plus a button to the following word. Pages link to each other by ids that
 * getPageid builds from the word's entry and the page type. A word whose entry-test variable is
 * PASS is passed over by an auto-pass to the next word.
 */
using Libs;
using System;
using System.Collections.Generic;

public class RestudyContentsGenerator : DataGenerator {

    private TagWriterOptions options;
    private List<BasicWord> words;
    private const string PAGEID_ARROWS_ONLY = "restudy.arrows_only";

    public RestudyContentsGenerator(TagWriterOptions options, List<BasicWord> words) {
        this.options = options;
        this.words = words;
    }
    private string getPageid(int seq, PageType pageType) {
        // Wraps seq into range so neighbouring pages can be requested without bounds checks. With
        // three words, seq 3 maps to 0, and seq -1 maps to Abs(-1) = 1, because the C# remainder
        // keeps the sign. An empty list would divide by zero, but toGenInternal makes no calls in
        // that case.
        seq = Math.Abs(seq % words.Count);
        // NORMAL pages carry no suffix; every other type appends the type's value.
        return "restudy." + AppTagWriterConf.entry2line(words[seq].getEntry()) + (pageType == PageType.NORMAL ? "" : "." + pageType.getValue());
    }

    private const bool suppportHistory = false;
    public override string toGenInternal() {
        var tagLeedo = new TagLeedo("restudy");

        for (var i = 0; i < words.Count; i++) {
            toGen(i, tagLeedo);
        }

        return new TagWriter(tagLeedo).toGen();
    }

    private void toGen(int seq, TagLeedo tagLeedo) {

        {
            // Each word gets a NORMAL and a NEXT page, and a page is added only when makePageGen
            // returns true.
            var tagPage = new TagPage(getPageid(seq, PageType.NORMAL), PageType.NORMAL);
            if (makePageGen(tagPage, seq)) {
                tagLeedo.add(tagPage);
            }
        }
        {
            var tagPage = new TagPage(getPageid(seq, PageType.NEXT), PageType.NEXT);
            if (makePageGen(tagPage, seq)) {
                tagLeedo.add(tagPage);
            }
        }
    }

    /// <summary>
    /// Has no callers; its buttons point at the previous and next history pages
    /// around the last word.
    /// </summary>
    private bool makeAutopilePageGen(TagPage tagPage) {
        tagPage.setAutoPile(true);

        tagPage.setAutoPassPage(Names.PAGEID_NEXT_SYMBOL, new Condition(Names.VAR_INCORRECT_CNT, ConditionSign.EQUALS, "0"));

        // Through the wrapping in getPageid, last + 1 resolves to the first word.
        var last = words.Count - 1;
        tagPage.addAll(AppTagWriterConf.getLeftButton(getPageid(last - 1, PageType.HISTORY), (int)(1000 * options.getShortRate())));
        tagPage.addAll(AppTagWriterConf.getRightButton(getPageid(last + 1, PageType.HISTORY), (int)(1000 * options.getShortRate())));

        tagPage.addAll(AppTagWriterConf.getNextButton(options, Names.PAGEID_NEXT_SYMBOL, (int)(500 * options.getShortRate())));
        return true;
    }


    private bool makePageGen(TagPage tagPage, int seq) {
        var word = words[seq];
        var last = words.Count - 1;

        if (seq < 0 || seq > last) {
            return false;
        }

        // Once the word is PASS, the page forwards to the next word's NORMAL page, or to the
        // next-page symbol after the last word.
        tagPage.setAutoPassPage(seq == last ? Names.PAGEID_NEXT_SYMBOL : getPageid(seq + 1, PageType.NORMAL), new Condition(AppTagWriterConf.getEntryTestPassVar(word.getEntry(), word.getEntryidx().Value), ConditionSign.EQUALS, Values.PASS));


        if (tagPage.isNormalOrHistory()) {
            tagPage.add(new TagImage(images.LEARNING_BG_PNG));


            tagPage.addAll(AppTagWriterConf.getLogoAndBar("BasicTest Restudy"));


            // Etymology words put the text at (500, 840), below their two images. Other words put
            // it at (750, 400), to the right of a single image centred at x 300.
            var x = word.isBasicEty() ? 500 : 750;
            var y = word.isBasicEty() ? 840 : 400;
            var align = word.isBasicEty() ? Halign.CENTER : Halign.CENTER;

            tagPage.add(new TagText(word.getEntry()).withFont(70, "#7663e6").addEffect(EffectType.FLOATING).withPosition(x, y).addEffect(EffectType.FLOATING).withAlign(align));
            tagPage.add(new TagText(word.getMeaning()).withFont(50, "#000000", "#000000", FontName.NEX_ON_Lv1_Gothic_Low_OTFBold).addEffect(EffectType.FLOATING).withPosition(x, y + 75).addEffect(EffectType.FLOATING).withAlign(align));


        } else if (tagPage.isNext()) {
            // The NEXT page gets no background or entry text and is flagged auto-pile.
            tagPage.setAutoPile(true);
        }


        if (tagPage.isNormalOrHistory()) {
            if (word.isBasicEty()) {
                var img = word.getImageUrl_forService(0);
                if (img != null) {
                    tagPage.add(new TagImage(img).addEffect(EffectType.FLOATING).withBorder(20).withPosition(new Position(250, 700, 500, 400)));
                }

                var img2 = word.getImageUrl_forService(1);
                if (img2 != null) {
                    tagPage.add(new TagImage(img2).addEffect(EffectType.FLOATING).withBorder(20).withPosition(new Position(750, 700, 500, 400)));
                }
            } else {
                var img = word.getImageUrl_forService(0);
                if (img != null) {
                    tagPage.add(new TagImage(img).addEffect(EffectType.FLOATING).withBorder(20).withPosition(new Position(300, 730 - 300, 600, 600, false)));
                }
            }
        }


        // sounds
        var tagSound = new TagSound();
        for (var i = 0; i < word.getPronunciationSize(); i++) {
            tagSound.addUrl(word.pronunciations[i].getProUrl_forService());
        }

        // The NORMAL page advances to this word's NEXT page when the pronunciation stops, using
        // 911 scaled by the short rate. Without audio it advances after 912 scaled. NEXT pages get
        // no pronunciation.
        if (tagPage.isNormal()) {
            if (tagSound.hasUrls()) {
                tagSound.withStopNextPage(getPageid(seq, PageType.NEXT), (int)(911 * options.getShortRate()));
                tagPage.add(tagSound);
            } else {
                tagPage.add(new TagAutoNextPage(getPageid(seq, PageType.NEXT), (int)(912 * options.getShortRate())));
            }
        } else if (tagPage.isHistory()) {
            if (tagSound.hasUrls()) {
                tagPage.add(tagSound);
            }
        }

        if (word.isBasicEty()) {
            if (tagPage.isNormalOrHistory()) {
                // Reads parts[0] and parts[1], so getMorParts must return at least two parts. Each
                // part and its meaning sit on the tab at y 370.
                var parts = EtymologyPartGenerator.getMorParts(word);
                var y = 740 - 370;
                tagPage.add(new TagImage("sys_images/ety_top.png").withPosition(new Position(500, y)).addEffect(EffectType.FLOATING));
                for (var i = 0; i <= 1; i++) {
                    tagPage.add(new TagText(parts[i]).withPosition(EtymologyPartGenerator.getTabTitlex(i), y - 20).withFont(80, "white", "#7663e6").addEffect(EffectType.FLOATING));
                    tagPage.add(new TagText(word.getEtyMorMeaning(i)).withPosition(EtymologyPartGenerator.getTabTitlex(i), y + 50).withAlign(Halign.CENTER).withFont(50, "white", "#7663e6").addEffect(EffectType.FLOATING));
                }
            }
            if (tagPage.isNext()) {
                // After the last word the button leads to the next-page symbol rather than
                // wrapping to the first word.
                tagPage.addAll(AppTagWriterConf.getNextButton(options, seq < last ? getPageid(seq + 1, PageType.NORMAL) : Names.PAGEID_NEXT_SYMBOL, (int)(1000 * options.getShortRate())));
            }
        } else {
            var sentenceTagSound = new TagSound();
            TagText tagSentenceLabel = null;
            TagText tagTranslationLabel = null;

            // Sentence audio sets the NEXT page's button delay: 2000 when there is audio and 1000
            // when there is not, both scaled. The audio itself is added to HISTORY pages only.
            foreach (var soundUrl in word.getSentenceSoundList_forService()) {
                sentenceTagSound.addUrl(soundUrl);
            }

            if (word.getSentence(0) != null) {
                tagSentenceLabel = new TagText(word.getSentence(0)).withPosition(500, 840).withFont(50, "black", "#7663e6", FontName.NEX_ON_Lv1_Gothic_Low_OTFBold).withAlign(Halign.CENTER).addEffect(EffectType.FLOATING);
            }
            if (word.getTranslation(0) != null) {
                tagTranslationLabel = new TagText(word.getTranslation(0)).withPosition(500, 915).withFont(45, "black", "#7663e6", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular).withAlign(Halign.CENTER).addEffect(EffectType.FLOATING);
            }

            if (tagPage.isNext()) {
                if (sentenceTagSound.hasUrls()) {
                    tagPage.addAll(AppTagWriterConf.getNextButton(options, seq < last ? getPageid(seq + 1, PageType.NORMAL) : Names.PAGEID_NEXT_SYMBOL, (int)(2000 * options.getShortRate())));
                } else {
                    tagPage.addAll(AppTagWriterConf.getNextButton(options, seq < last ? getPageid(seq + 1, PageType.NORMAL) : Names.PAGEID_NEXT_SYMBOL, (int)(1000 * options.getShortRate())));
                }
            } else if (tagPage.isHistory()) {
                if (sentenceTagSound.hasUrls()) {
                    tagPage.add(sentenceTagSound);
                }
            }

            // The sentence at y 840 and the translation at y 915 appear on NEXT and HISTORY pages
            // but not on the NORMAL one, each only when present.
            if (tagPage.isNextOrHistory()) {
                if (tagSentenceLabel != null) {
                    tagPage.add(tagSentenceLabel);
                }
                if (tagTranslationLabel != null) {
                    tagPage.add(tagTranslationLabel);
                }
            }
        }

        if (tagPage.isHistory()) {
            // Left and right lead to the neighbouring HISTORY pages through getPageid's wrapping.
            tagPage.addAll(AppTagWriterConf.getLeftButton(getPageid(seq - 1, PageType.HISTORY), (int)(1000 * options.getShortRate())));
            tagPage.addAll(AppTagWriterConf.getRightButton(getPageid(seq + 1, PageType.HISTORY), (int)(1000 * options.getShortRate())));
            tagPage.addAll(AppTagWriterConf.getNextButton(options, Names.PAGEID_NEXT_SYMBOL, (int)(500 * options.getShortRate())));
        }

        return true;
    }
}
