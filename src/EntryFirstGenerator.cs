/*
 * Builds one intro page for a word's entry, with a background, a logo bar, the entry in large
 * text, its pronunciations and a next button, and serializes it through TagWriter. When the
 * entry's test variable is "pass", the page auto-passes to PAGEID_SKIPTO_SYMBOL rather than
 * PAGEID_NEXT_SYMBOL.
 */
using UnityEngine;
using Libs;

public class EntryFirstGenerator : DataGenerator {
    private TagWriterOptions options;
    private BasicWord word;

    public EntryFirstGenerator(TagWriterOptions options, BasicWord word){
        this.options=options;
        this.word=word;
    }
    /// <summary>
    /// The id ends with "*" after the entry's line form.
    /// </summary>
    public static string getPageid(string entry){
        return "entry.first."+AppTagWriterConf.entry2line(entry)+"*";
    }

    public override string toGenInternal(){
        TagPage page = new TagPage(getPageid(word.getEntry()));
        page.setAutoPassPage(
            PAGEID_SKIPTO_SYMBOL,
            new Condition(
                AppTagWriterConf.getEntryTestPassVar(word.getEntry(),word.getEntryidx().Value),
                ConditionSign.EQUALS,
                "pass"
            )
        );
        page.add(new TagImage(
            new string[]{//背景
                "images/learning_bg.png"
            }
        ));
        page.addAll( AppTagWriterConf.getLogoAndBar( "Entry \""+word.getEntry()+"\"" ) );
        page.add(new TagText(
            word.getEntry()
        )
        .withFont(100,"#7663e6")
        .withPosition(500,500));

        // Add sound for pronunciations
        TagSound sound = new TagSound();
        // Every pronunciation goes into one TagSound in order, and setStopNextPage repeats with
        // the same arguments for each URL. The sound is added only if at least one URL was
        // collected.
        for(int i=0;i<word.getPronunciationSize();i++){
            sound.addUrl( word.pronunciations[i].getProUrl_forService() );
            sound.setStopNextPage(PAGEID_NEXT_SYMBOL,(int)(1000*options.getShortRate()));
        }
        if( sound.hasUrls() ){
            page.add(sound);
        }

        // Basic situation words
        if( word.isBasicSituation() ){
            // Basic-situation words get their next button after 2000, and all others after 4000,
            // both scaled by getShortRate.
            page.addAll( AppTagWriterConf.getNextButton(options,PAGEID_NEXT_SYMBOL,(int)(2000*options.getShortRate())) );

        // All other words
        } else {
            page.addAll( AppTagWriterConf.getNextButton(options,PAGEID_NEXT_SYMBOL,(int)(4000*options.getShortRate())) );

        }

        return new TagWriter(page).toGen();
    }

}
