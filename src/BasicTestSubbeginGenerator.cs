/*
 * Emits the intro page of a basic test round, titled and voiced by round number, with a short tick
 * replacing the voice in short mode. The stop target of the sound is the next page. Round 1 resets
 * the point variable to 0, and the first intro resets both answer counters.
 */
using System;

public class BasicTestSubbeginGenerator : DataGenerator {
    private TagWriterOptions options;
    private String title;
    private int roundnum;
    private IsFirst first;
    private string audioname;

    public BasicTestSubbeginGenerator(TagWriterOptions options, String title, int roundnum, IsFirst isFirst):base() {
        this.options = options;
        this.title = title;
        this.roundnum = roundnum;
        this.first = isFirst;
        // Round 1 gets the first-round voice, and every other round number gets the second-round
        // one.
        if (this.roundnum == 1) {
            audioname = "sys_audios/voice_first_round.mp3";
        } else {
            audioname = "sys_audios/voice_second_round.mp3";
        }
    }

    public override String toGenInternal() {
        TagPage mainPage = new TagPage("basic_round_" + roundnum);
        // A later intro is passed over when nothing was wrong; the first one always shows, as it
        // resets the counters.
        if (first != IsFirst.YES) {
            mainPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition("incorrect_cnt", ConditionSign.EQUALS, "0"));
        }
        mainPage.add(new TagSound(options.isShort() ? "sys_audios/effect_tick2.mp3" : audioname).withStopNextPage("$PAGEID_NEXT_SYMBOL$"));
        mainPage.add(new TagImage("images/learning_bg.png"));

        mainPage.add(new TagText(title).withPosition(500, 400).withFont(80, "#7663e6"));

        if (roundnum == 1) {
            mainPage.add(new TagSetVar(AppTagWriterConf.getLPointVar(), "0"));
        }
        if (first == IsFirst.YES) {
            mainPage.add(new TagSetVar("correct_cnt", "0"));
            mainPage.add(new TagSetVar("incorrect_cnt", "0"));
        }
        return new TagWriter(mainPage).toGen();
    }
}
