/*
 * Builds the precheck intro page. It plays a tick sound when the short option is set, otherwise a
 * voice, and advances to the next-page placeholder when the sound stops. The page shows a
 * background, logo bar and delayed title, and resets correct_cnt and incorrect_cnt to "0".
 */
using System.Collections.Generic;
using Libs;

public class PrecheckBeginGenerator : DataGenerator
{
    private TagWriterOptions options;

    private List<BasicWord> words;

    public PrecheckBeginGenerator(TagWriterOptions options, List<BasicWord> words) : base()
    {
        this.options = options;
        this.words = words;
    }

    override public string toGenInternal()
    {

        TagPage tagPage = new TagPage("precheck_begin");


        TagSound tagSound = new TagSound(new string[] { options.isShort() ? "sys_audios/effect_tick2.mp3" : "sys_audios/voice_precheck.mp3" });
        tagSound = tagSound.withStopNextPage("$PAGEID_NEXT_SYMBOL$");
        tagPage.add(tagSound);


        TagImage tagImage = new TagImage(new string[] { "images/learn_intro_background.png" });
        tagPage.add(tagImage);

        tagPage.addAll(AppTagWriterConf.getLogoAndBar("Precheck Intro"));

        TagImage tagImageTitle = new TagImage(new string[] { "sys_images/precheck_title.png" });
        // The title waits 300 scaled by the short rate; at a rate of 0.5 that is 150.
        tagImageTitle = tagImageTitle.withDelay((int)(300 * options.getShortRate()));
        tagPage.add(tagImageTitle);

        tagPage.add(new TagSetVar("correct_cnt", "0"));
        tagPage.add(new TagSetVar("incorrect_cnt", "0"));



        return new TagWriter(tagPage).toGen();
    }
}
