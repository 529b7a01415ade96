/*
 * Builds the study-check page where the learner picks which words to study. Every word's
 * entry-test variable is first set to PASS, and the selection counter and the incorrect counter
 * are zeroed. Each card then toggles its word between NOTPASS and PASS and moves the counter by +1
 * or -1. Selected words therefore become NOTPASS, which the restudy and situation pages do not
 * auto-pass. The start button carries a condition that the counter is above zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class StudycheckContentsGenerator : DataGenerator {
    /// <summary>
    /// Static, so one layout group is shared by every instance.
    /// </summary>
    private static readonly PointListGroup pointListGroup = new StudycheckPointListGroup();

    private TagWriterOptions options;
    private List<BasicWord> words;
    private string lessonTitle;
    private const string GROUP1_NAME = "group1";

    public StudycheckContentsGenerator(TagWriterOptions options, List<BasicWord> words, string lessonTitle) {
        this.options = options;
        this.words = words;
        this.lessonTitle = lessonTitle;
    }

    public override string toGenInternal() {
        var tagLeedo = new TagLeedo("study_check_contents");

        if (words == null || words.Count <= 0) {
            return null;
        }

        var page = new TagPage(AppTagWriterConf.getStudycheckPageName());
        page.add(new TagImage(images.LEARNING_BG_PNG));
        var logo = new TagImage("_custom/leedovoca_bottom_logo.png").withPosition(new Position(500, 930)).withLayer(10);
        page.add(logo);

        // cutInHalfIfLong returns pieces of the lesson title. Two or more pieces show the first
        // piece followed by an ellipsis, one piece is shown as is, and null keeps the default
        // title.
        var shortLessonTitle = StringCutter.cutInHalfIfLong(lessonTitle, 25);
        string title = "단어학습하기";
        if (shortLessonTitle != null) {
            if (shortLessonTitle.Count >= 2) {
                title = shortLessonTitle[0] + "...";
            } else {
                title = shortLessonTitle[0];
            }
        }
        page.add(new TagText(title).withPosition(500, 150).withFont(80, "#7663e6"));

        for (var seq = 0; seq < words.Count; seq++) {
            var word = words[seq];
            if (word != null) {
                page.addSetvar(AppTagWriterConf.getEntryTestPassVar(word.getEntry(), word.getEntryidx().Value), Values.PASS);
            }
        }
        page.addSetvar(AppTagWriterConf.getStudycheckCntVar(), "0");
        page.addSetvar(Names.VAR_INCORRECT_CNT, "0");


        // Cards beyond the group's point count are not placed.
        for (int i = 0; i < words.Count && i < pointListGroup.getCnt(); i++) {

            // The layout key is the number of cards placed; for example, 7 words give "7" if the
            // group holds at least seven points.
            var mapperName = "" + System.Math.Min(words.Count, pointListGroup.getCnt());
            var word = words[i];
            if (word != null) {
                TagImage card;
                var c_num = pointListGroup.getCardnum(mapperName);
                // A missing card number falls back to the first card style.
                if (c_num == 1 || !c_num.HasValue) {
                    card = new TagImage(system.studycheck_card + "|" + system.studycheck_card_selected);
                } else if (c_num == 2) {
                    card = new TagImage(system.studycheck_card2 + "|" + system.studycheck_card_selected2);
                } else {
                    card = new TagImage(system.studycheck_card3 + "|" + system.studycheck_card_selected3);
                }

                card.addEffect(EffectType.BULDING);
                card.addClickSetvar(AppTagWriterConf.getEntryTestPassVar(word.getEntry(), word.getEntryidx().Value), Values.NOTPASS, Values.PASS);
                card.addClickSetvar(AppTagWriterConf.getStudycheckCntVar(), "+1", "-1");

                // The word's pronunciations play on tap; words without any get the typing effect
                // instead.
                if (word.getPronunciationSize() > 0) {
                    for (int pronIdx = 0; pronIdx < word.getPronunciationSize(); pronIdx++) {
                        card.addClickMedia(word.pronunciations[pronIdx].getProUrl_forService());
                    }
                } else {
                    card.addClickMedia(system.effect_typing);
                }

                card.setLabel(word.getEntry());
                card.setFont(60, "white");
                Vector2 xy = pointListGroup.getPoint(mapperName, i);
                card.setPosition(new Position((int)xy.x, (int)xy.y));
                // Every card shares GROUP1_NAME, which the paging buttons below also receive.
                card.addGroup(new Group(GROUP1_NAME));
                page.add(card);
            }

        }

        if (hasManyPages()) {
            page.addAll(AppTagWriterConf.getRightButton(Names.PAGEID_PAGING_RIGHT, 0, 983, 500, GROUP1_NAME));
            page.addAll(AppTagWriterConf.getLeftButton(Names.PAGEID_PAGING_LEFT, 0, 17, 500, GROUP1_NAME));
        }

        page.addAll(AppTagWriterConf.getStartButton(Names.PAGEID_NEXT_SYMBOL, 100, new Condition(AppTagWriterConf.getStudycheckCntVar(), ConditionSign.GREATER, "0"), options.isKorean() ? "학습할 단어를 선택해 주세요."
            : "学習する単語を選択してください。"));



        tagLeedo.add(page);

        return new TagWriter(tagLeedo).toGen();
    }

    /// <summary>
    /// More than ten words adds the left and right paging arrows.
    /// </summary>
    public bool hasManyPages() {
        return words.Count > 10;
    }
}
