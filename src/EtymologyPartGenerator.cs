/*
 * Builds one page for one etymology part, chosen by mor_idx, in one of four forms set by gentype:
 * the part's meaning, its kanji and meaning, its image, or its sibling words. Every form uses the
 * same frame: a background, a tab image, and the current part with its meaning in the tab title;
 * when mor_idx is 1, part 0 is also repeated in gray. toGenInternal returns the serialized page,
 * or null when the part or the chosen form's data is missing, so callers must handle null. The
 * static tab-position helpers are also used by EtymologyLastGenerator.
 */
using System.Collections.Generic;
using UnityEngine;
using Libs;
using System;

public class EtymologyPartGenerator : DataGenerator {

    /// <summary>
    /// Values for gentype. Any other value makes toGenInternal return null.
    /// </summary>
    public const int GEN_MEANING      = 0;
    public const int GEN_CHINESE      = 1;
    public const int GEN_IMAGE        = 2;
    public const int GEN_SIMILAR      = 3;

    private TagWriterOptions options;
    private BasicWord  word;
    private int gentype;
    private List<string> mor_parts;
    /// <summary>
    /// Index into word.etymology.ety_parts and mor_parts. In getTabBackground, 0 picks the left tab
    /// art and any other value the right; only 1 also repeats part 0 in gray.
    /// </summary>
    private int mor_idx;

    public EtymologyPartGenerator(TagWriterOptions options, BasicWord word, int gentype, List<string> mor_parts, int mor_idx){
        this.options = options;
        this.word = word;
        this.gentype = gentype;
        this.mor_parts = mor_parts;
        this.mor_idx = mor_idx;
    }

    /// <summary>
    /// This "etymology.&lt;entry line&gt;." prefix is shared with the first and last etymology
    /// pages.
    /// </summary>
    private string getPageid(string name){
        return "etymology."+AppTagWriterConf.entry2line(word.getEntry())+"."+name;
    }

    public TagImage getTabBackground(){
        if( mor_idx == 0 ){
            return new TagImage(
                new string[]{
                    "sys_images/ety_left_bg.png"
                }
            );
        } else {
            return new TagImage(
                new string[]{
                    "sys_images/ety_right_bg.png"
                }
            );
        }
    }

    /// <summary>
    /// Gives the tab title x for a part index: 250 for part 0 and 750 for part 1. Titles sit at y
    /// 140 and subtitles 70 lower, at 210.
    /// </summary>
    public static int  getTabTitlex(int entry_part_idx){
        return 250 + entry_part_idx*500;
    }
    public static int getTabTitley(){
         return 140;
    }
    public static int getTabSubTitley(){
         return getTabTitley()+70;
    }

    public override string toGenInternal(){
        // Flashの参照コンテンツ生成
        // morphological analysis
        // 参照先データに合わせて整理
        TagPage page = null;

        // word.etymology and ety_parts[mor_idx] are read before any gentype check, and a null part
        // gives null for every form.
        ETY_part ety_part = word.etymology.ety_parts[mor_idx];
        if( ety_part==null ) return null;

        //// 意味
        if(gentype==GEN_MEANING){
            // The meaning form's id ends in "meaning.<mor_idx>". Here the part's meaning is drawn
            // large at (500,500), not under the tab title.
            page = new TagPage(getPageid("meaning."+ mor_idx));
            //// 自動進行設定
            page.setAutoPassPage( PAGEID_NEXT_SYMBOL,new Condition(
                AppTagWriterConf.getEntryTestPassVar(word.getEntry(),word.getEntryidx().Value)
                ,ConditionSign.EQUALS
                ,"pass"
            ));

            //// 部品ページ
            page.add( new TagImage(
                new string[]{
                    "images/learning_bg.png"
                }
            ));
            //// 部品ページ
            page.add( getTabBackground() );

            //// 意味
            if(mor_idx==1){
                // On the right-side page, part 0 and its meaning are repeated in gray and #999900
                // at the left tab position.
                page.add( new TagText( mor_parts[0] )
                .withPosition(getTabTitlex(0), getTabTitley())
                .withAlign(Halign.CENTER)
                .withFont(80,"gray","#999900") );
                page.add( new TagText( word.getEtyMorMeaning(0) )
                .withPosition(getTabTitlex(0), getTabSubTitley())
                .withAlign(Halign.CENTER)
                .withFont(50,"gray","#999900") );
            }

            // The current part is the bright title at its own tab x, 250 or 750.
            page.add( new TagText( mor_parts[mor_idx] )
            .withPosition(getTabTitlex(mor_idx), getTabTitley())
            .withAlign(Halign.CENTER)
            .withFont(80,"white","#7663e6") );
            page.add( new TagText( word.getEtyMorMeaning(mor_idx) )
            .withPosition(500, 500)
            .withAlign(Halign.CENTER)
            .withFont(80,"white","#7663e6") );

            //// 音声
            if( ety_part.ety_infos.hasNarrationUrl() ){
                TagSound s = new TagSound();
                // When narration exists, the sound is attached with
                // withStopNextPage(PAGEID_NEXT_SYMBOL); in short mode a tick replaces the
                // narration URL. Without narration, the page uses a 2000 auto-advance scaled by
                // getShortRate.
                s.addUrl( (options.isShort()? "sys_audios/effect_tick2.mp3" : ety_part.ety_infos.getNarrationUrl_forService()) );
                s.withStopNextPage(PAGEID_NEXT_SYMBOL);
                page.add(s);
            // デフォルト遷移
            } else {
                page.add(new TagAutoNextPage(PAGEID_NEXT_SYMBOL,(int)(2000*options.getShortRate())));
            }

            return new TagWriter(page).toGen();
        }

        //// 漢字
        if(gentype==GEN_CHINESE){
            // The kanji form is built only when ety_chineses and its ety_chinese exist. Otherwise
            // control falls through to the final return null.
            if(ety_part.ety_chineses!=null && ety_part.ety_chineses.ety_chinese!=null){
                page = new TagPage(getPageid("chinese."+ mor_idx));
                //// 自動進行設定
                page.setAutoPassPage( PAGEID_NEXT_SYMBOL,new Condition(
                    AppTagWriterConf.getEntryTestPassVar(word.getEntry(),word.getEntryidx().Value)
                    ,ConditionSign.EQUALS
                    ,"pass"
                ));

                //// 部品ページ
                page.add( new TagImage(
                    new string[]{
                        "images/learning_bg.png"
                    }
                ));
                //// 部品ページ
                page.add( getTabBackground() );

                //// 意味
                if(mor_idx==1){
                    page.add( new TagText( mor_parts[0] )
                    .withPosition(getTabTitlex(0), getTabTitley())
                    .withAlign(Halign.CENTER)
                    .withFont(80,"gray","#999900") );
                    page.add( new TagText( word.getEtyMorMeaning(0) )
                    .withPosition(getTabTitlex(0), getTabSubTitley())
                    .withAlign(Halign.CENTER)
                    .withFont(50,"gray","#999900") );
                }

                page.add( new TagText( mor_parts[mor_idx] )
                .withPosition(getTabTitlex(mor_idx), getTabTitley())
                .withAlign(Halign.CENTER)
                .withFont(80,"white","#7663e6") );
                page.add( new TagText( word.getEtyMorMeaning(mor_idx) )
                .withPosition(getTabTitlex(mor_idx), getTabSubTitley())
                .withAlign(Halign.CENTER)
                .withFont(50,"white","#7663e6") );

                    // The kanji is drawn at size 130 at (500,500) with its meaning at y 650, and
                    // the page then auto-advances after 2000 scaled.
                    page.add( new TagText( ety_part.ety_chineses.ety_chinese.ety_chinese_text )
                    .withPosition(500, 500)
                    .withAlign(Halign.CENTER)
                    .withFont(130,"WHITE","#7663e6") );
                    page.add( new TagText( ety_part.ety_chineses.ety_chinese.ety_chinese_meaning )
                    .withPosition(500, 650)
                    .withAlign(Halign.CENTER)
                    .withFont(80,"white","#7663e6") );


                // デフォルト遷移
                page.add(new TagAutoNextPage(PAGEID_NEXT_SYMBOL,(int)(2000*options.getShortRate())));

                return new TagWriter(page).toGen();
            }
        }

        //// 画像
        if(gentype==GEN_IMAGE){
            // The image form needs ety_multi with a type exactly equal to "img"; Equals here is
            // case-sensitive.
            if(ety_part.ety_multi!=null && ety_part.ety_multi.type!=null && ety_part.ety_multi.type.Equals("img")){
                // Each form has its own id suffix ("meaning.", "chinese.", "image.", "similar.")
                // plus mor_idx, so every form and side gets a distinct page id.
                page = new TagPage(getPageid("image."+ mor_idx));
                //// 自動進行設定
                page.setAutoPassPage( PAGEID_NEXT_SYMBOL,new Condition(
                    AppTagWriterConf.getEntryTestPassVar(word.getEntry(),word.getEntryidx().Value)
                    ,ConditionSign.EQUALS
                    ,"pass"
                ));

                //// 部品ページ
                page.add( new TagImage(
                    new string[]{
                        "images/learning_bg.png"
                    }
                ));
                //// 部品ページ
                page.add( getTabBackground() );

                //// 意味
                if(mor_idx==1){
                    page.add( new TagText( mor_parts[0] )
                    .withPosition(getTabTitlex(0), getTabTitley())
                    .withAlign(Halign.CENTER)
                    .withFont(80,"gray","#999900") );
                    page.add( new TagText( word.getEtyMorMeaning(0) )
                    .withPosition(getTabTitlex(0), getTabSubTitley())
                    .withAlign(Halign.CENTER)
                    .withFont(50,"gray","#999900") );
                }

                page.add( new TagText( mor_parts[mor_idx] )
                .withPosition(getTabTitlex(mor_idx), getTabTitley())
                .withAlign(Halign.CENTER)
                .withFont(80,"white","#7663e6") );
                page.add( new TagText( word.getEtyMorMeaning(mor_idx) )
                .withPosition(getTabTitlex(mor_idx), getTabSubTitley())
                .withAlign(Halign.CENTER)
                .withFont(50,"white","#7663e6") );

                // The part's image gets a border of 30 and is placed at (500,570) in a 700x500
                // box.
                page.add( (new TagImage(new string[]{
                        ety_part.ety_multi.getImgUrl_forService()
                    }
                )).withBorder( 30 )
                .withPosition(new Position( 500, 570, 700, 500 ))
                );

                // デフォルト遷移
                page.add(new TagAutoNextPage(PAGEID_NEXT_SYMBOL,(int)(2000*options.getShortRate())));

                return new TagWriter(page).toGen();
            }
        }

        //// 派生語
        if(gentype==GEN_SIMILAR){
            // The sibling form needs at least one entry in ety_siblings.
            if(ety_part.ety_siblings!=null && ety_part.ety_siblings.Count>0){
                page = new TagPage(getPageid("similar."+ mor_idx));
                //// 自動進行設定
                page.setAutoPassPage( PAGEID_NEXT_SYMBOL,new Condition(
                    AppTagWriterConf.getEntryTestPassVar(word.getEntry(),word.getEntryidx().Value)
                    ,ConditionSign.EQUALS
                    ,"pass"
                ));

                //// 部品ページ
                page.add( new TagImage(
                    new string[]{
                        "images/learning_bg.png"
                    }
                ));
                //// 部品ページ
                page.add( getTabBackground() );

                //// 意味
                if(mor_idx==1){
                    page.add( new TagText( mor_parts[0] )
                    .withPosition(getTabTitlex(0), getTabTitley())
                    .withAlign(Halign.CENTER)
                    .withFont(80,"gray","#999900") );
                    page.add( new TagText( word.getEtyMorMeaning(0) )
                    .withPosition(getTabTitlex(0), getTabSubTitley())
                    .withAlign(Halign.CENTER)
                    .withFont(50,"gray","#999900") );
                }

                page.add( new TagText( mor_parts[mor_idx] )
                .withPosition(getTabTitlex(mor_idx), getTabTitley())
                .withAlign(Halign.CENTER)
                .withFont(80,"white","#7663e6") );
                page.add( new TagText( word.getEtyMorMeaning(mor_idx) )
                .withPosition(getTabTitlex(mor_idx), getTabSubTitley())
                .withAlign(Halign.CENTER)
                .withFont(50,"white","#7663e6") );

                //// 派生語
                int row = 0;

                // Siblings appear one row at a time, with row r drawn at y 500+100*r after
                // r*interval. With getShortRate 1 the interval is 2000, so the third sibling
                // appears at y 700 after 4000.
                int interval = (int)(2000*options.getShortRate());
                foreach(var sib in ety_part.ety_siblings){
                    int delay_time = row*interval;

                    page.add( new TagText( sib.ETY_sibling_text )
                    .withDelay(delay_time)
                    .withPosition(180, 500+100*row)
                    .withAlign(Halign.LEFT)
                    .withFont(80,"#7663e6","#7663e6",FontName.NEX_ON_Lv1_Gothic_Low_OTFBold) );

                    page.add( new TagText( sib.ETY_sibling_meaning )
                    .withDelay(delay_time)
                    .withPosition(450, 500+100*row)
                    .withAlign(Halign.LEFT)
                    .withFont(60,"#7663e6","#7663e6",FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular) );

                    // Each sibling gets a new TagSound. The icon at x 220 and the sound are added
                    // only when that sibling has a URL, and both use the row's delay.
                    var sound = new TagSound();
                    if(sib.hasSoundUrl()){
                        sound.addUrl(sib.getSoundUrl_forService()).withDelay(delay_time);
                    }
                    if(sound.hasUrls()){
                        page.add(new TagImage(new string[]{
                            "sys_images/sound_icon.png"
                        }).withDelay(delay_time).withPosition(new Position( 220,500+100*row )));

                        page.add( sound );
                    }
                    row++;
                }

                // After the loop, row equals the sibling count, so the button appears one interval
                // after the last row. For example, 3 siblings appear at 0, 2000 and 4000, and the
                // button at 6000.
                page.addAll( AppTagWriterConf.getNextButton(options,PAGEID_NEXT_SYMBOL,row*interval) );

                if(0<row){
                    return new TagWriter(page).toGen();
                }


            }
        }
        return null;

    }

    /// <summary>
    /// Returns exactly two items, the left part and then the right part. FlashXmlFunc computes them
    /// from the entry and the first two ety_parts entries, with the flag false, so word.etymology
    /// needs at least two parts.
    /// </summary>
    public static List<string> getMorParts(BasicWord word){
        var list = new List<string>();
        list.Add(FlashXmlFunc.getLeftMorXml(
            word.getEntry(),
            word.etymology.ety_parts[0].getEntry(),
            word.etymology.ety_parts[1].getEntry(),
            false
        ));
        list.Add(FlashXmlFunc.getRightMorXml(
            word.getEntry(),
            word.etymology.ety_parts[0].getEntry(),
            word.etymology.ety_parts[1].getEntry(),
            false
        ));
        return list;
    }

}
