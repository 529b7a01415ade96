/*
 * Builds the one precheck page where the learner taps every word they already know. The page holds
 * a background, a logo bar, a localized prompt, one selectable card per word and a next button.
 * Card coordinates come from CalculateCustomPosition, whose layout key is chosen from the word
 * count. Tapping a card writes SELECT into that word's entry-test variable, which the precheck
 * quiz pages later read. A null or empty word list yields null instead of markup.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrecheckContentsGenerator : DataGenerator {

    private TagWriterOptions options;
    private List<BasicWord> words;
    private readonly PointListGroup pointListGroup = new PrecheckPointListGroup();

    public PrecheckContentsGenerator(TagWriterOptions options, List<BasicWord> words) {
        this.options = options;
        this.words = words;
    }

    /// <summary>
    /// Lays cards in rows 120 apart, starting at y 300. Key "2" splits them into columns at x 360
    /// and 640 of five rows each, and key "3" into columns at x 220, 500 and 780. For example, key
    /// "3" with seq 7 lands in the middle column at (500, 300 + 2 * 120) = (500, 540). Unknown keys
    /// fall back to one column.
    /// </summary>
    private Vector2 CalculateCustomPosition(string pointName, int seq) {

        var c1_x = 500;
        int c1_y = 300;
        int y_diff = 160 - 40;

        int c2_x = 140;

        int c3_x = c2_x;

        switch (pointName) {
            case "1":
                return new Vector2(c1_x, c1_y + (seq * y_diff));
            case "2":
                if (seq < 5) {
                    return new Vector2(c1_x - c2_x, c1_y + (seq * y_diff));
                } else {
                    return new Vector2(c1_x + c2_x, c1_y + ((seq - 5) * y_diff));
                }
            case "3":
                if (seq < 5) {
                    return new Vector2(c1_x - c3_x * 2, c1_y + (seq * y_diff));
                } else if (seq < 10) {
                    return new Vector2(c1_x, c1_y + ((seq - 5) * y_diff));
                } else {
                    return new Vector2(c1_x + c3_x * 2, c1_y + ((seq - 10) * y_diff));
                }
            default:
                return new Vector2(c1_x, c1_y + (seq * y_diff));
        }
    }

    public override string toGenInternal() {
        var tagLeedo = new TagLeedo("precheck_contents");

        if (words == null || words.Count <= 0) {
            return null;
        }

        var page = new TagPage("precheck_contents");
        page.add(new TagImage(images.LEARNING_BG_PNG));

        page.addAll(AppTagWriterConf.getLogoAndBar("Precheck List"));


        page.addAll(AppTagWriterConf.getTopBar(options.isKorean() ? "<color=#7663e6>알고 있는 </color><color=#000000>단어를 모두 골라보세요.</color>" : "知っている単語をすべて選択してください", 0));

        // Up to five words use one column, six to ten use two, and more than ten use three; with
        // 12 words the key is "3".
        var c_num = "1";
        if (words.Count > 5 && words.Count <= 10) {
            c_num = "2";
        } else if (words.Count > 10) {
            c_num = "3";
        }


        for (var i = 0; i < words.Count; i++) {
            var word = words[i];


            var image = new TagImage(system.precheck_card + "|" + system.precheck_card_selected);
            image.addClickSetvar(AppTagWriterConf.getEntryTestPassVar(word.getEntry(), word.getEntryidx().Value), Values.SELECT);
            image.addClickMedia(system.effect_typing);


            // A null precheck_selected counts as not selected.
            image.setSelected(word.precheck_selected.GetValueOrDefault() == true);


            image.setLabel(word.getEntry());
            image.setFont(50, "#7663e6");
            Vector2 xy = CalculateCustomPosition(c_num, i);
            image.setPosition(new Position((int)xy.x, (int)xy.y));
            page.add(image);
        }

        page.addAll(AppTagWriterConf.getNextButton(options, Names.PAGEID_NEXT_SYMBOL));

        tagLeedo.add(page);

        return new TagWriter(tagLeedo).toGen();
    }
}
