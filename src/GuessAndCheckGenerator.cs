/*
 * Holds two small guess-and-check generators. One emits a page that only auto-advances; the other
 * emits an intro page inside a TagLeedo named "gnc".
 */
using UnityEngine;
using Libs;


public class GuessAndCheckAheadGenerator : DataGenerator {

    private TagWriterOptions options;

    public GuessAndCheckAheadGenerator(TagWriterOptions options){
        this.options = options;
    }

    public override string toGenInternal(){
        TagPage page = new TagPage("guess&check_ahead");
        // The page "guess&check_ahead" holds nothing but an auto-advance to PAGEID_NEXT_SYMBOL.
        page.add(new TagAutoNextPage(PAGEID_NEXT_SYMBOL));
        return new TagWriter(page).toGen();
    }
}

public class GuessAndCheckBeginGenerator : DataGenerator {

    private TagWriterOptions options;

    public GuessAndCheckBeginGenerator(TagWriterOptions options){
        this.options = options;
    }

    private string getPageName(){
        return "guess&check_begin";
    }

    public override string toGenInternal(){
        TagLeedo lee = new TagLeedo("gnc");

        TagPage page = new TagPage(getPageName());
        // In short mode a tick replaces the spoken intro. Either sound is attached with
        // withStopNextPage(PAGEID_NEXT_SYMBOL).
        var intro_sound = new TagSound(
            new string[]{
                ( options.isShort() ? "sys_audios/effect_tick2.mp3" : "sys_audios/voice_guess_and_check.mp3" )
            }
        ).withStopNextPage(PAGEID_NEXT_SYMBOL);
        page.add(intro_sound);

        var image_node = (new TagImage(new string[]{
            "images/learn_intro_background.png"
        }));
        page.add(image_node);

        page.addAll(AppTagWriterConf.getLogoAndBar("Guess&Check Intro"));

        //GNC画像
        var title_node = new TagImage(
            new string[]{
                "sys_images/guess_and_check_title.png"
            }
        ).withDelay(
            (int)(300 * options.getShortRate())
        );
        // The title image appears after 300 scaled by getShortRate, on top of the background and
        // logo bar added before it.
        page.add(title_node);
        lee.add(page);

        return new TagWriter(lee).toGen();
    }
}
