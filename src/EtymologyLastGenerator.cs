/*
 * Builds the closing etymology page. Both parts and their meanings appear as tab titles, and then,
 * if the word has a pronunciation, an animated chain follows: arrow, summary meaning, arrow, and
 * the entry with its meaning. The chain items appear after 1500 and 3000, each scaled by
 * getShortRate. The next button is added in every case and waits 4000 scaled. Tab positions come
 * from EtymologyPartGenerator's static helpers, so this page lines up with the per-part pages.
 */
using System.Collections.Generic;
using UnityEngine;
using Libs;

public class EtymologyLastGenerator : DataGenerator {

    private TagWriterOptions options;
    private BasicWord  word;
    private List<string> entry_parts;

    public EtymologyLastGenerator(TagWriterOptions options, BasicWord word, List<string> entry_parts){
        this.options = options;
        this.word = word;
        this.entry_parts = entry_parts;
    }

    private string getPageid(string name){
        return "etymology."+AppTagWriterConf.entry2line(word.getEntry())+"."+name;
    }

    public override string toGenInternal(){

        // The page name contains a space, so the id ends in ".etymology last".
        var page = new TagPage(getPageid("etymology last"));
        //// 自動進行設定
        page.setAutoPassPage( PAGEID_NEXT_SYMBOL,new Condition(
            AppTagWriterConf.getEntryTestPassVar(word.getEntry(),word.getEntryidx().Value)
            ,ConditionSign.EQUALS
            ,"pass"
        ));

        //// 部品ページ
        page.add( new TagImage(	//背景
            new string[]{
                "images/learning_bg.png"
            }
        ));
        page.add( new TagImage(	//ETYタイトル
            new string[]{
                "sys_images/ety_top.png"
            }
        ).withPosition(new Position(500,150)));

        // Exactly two parts are drawn, so entry_parts must hold at least two items. Part 0 sits at
        // x 250 and part 1 at x 750, with titles at y 140 and meanings at y 210; part 1 uses muted
        // colors.
        for(int i=0;i<=1;i++){
            // 接頭語／接尾語
            page.add( new TagText( entry_parts[i] )
            .withPosition(EtymologyPartGenerator.getTabTitlex(i), EtymologyPartGenerator.getTabTitley())
            .withFont(80, i==0 ? "white" : "#bfb8e6", "#7663e6"));

            page.add( new TagText( word.getEtyMorMeaning(i) )
            .withPosition(EtymologyPartGenerator.getTabTitlex(i), EtymologyPartGenerator.getTabSubTitley())
            .withAlign(Halign.CENTER)
            .withFont(50, i==0 ? "white" : "#58595b", "#7663e6", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular));
        }


        // 和訳シーン
        int IMG_DELAY1 = (int)(1500f * options.getShortRate());
        int IMG_DELAY2 = (int)(3000f * options.getShortRate());
        int IMG_DELAY3 = (int)(4000f * options.getShortRate());
        // Everything in this block, including the word's sound, appears only when a pronunciation
        // exists. Without one, the page has just the tabs and the next button.
        if(word.getPronunciationSize()>0){
            page.add(new TagSound(
                new string[]{
                    word.pronunciations[0].getProUrl_forService()
                }
            ));

            // 終端矢印
            int firstRowY = 350;
            // Rows step by 140 from y 350: the arrow at 350, the summary box at 490, the second
            // arrow at 630, and the entry line at 770.
            int titleskip = 140;
            page.add(new TagImage(
                new string[]{
                    "sys_images/ety_arrow.png"
                }
            ).withPosition(new Position( 500, firstRowY ))
            .withDelay(IMG_DELAY1)
            );

            // 解説画像
            if( word.etymology!=null && word.etymology.ety_summary!=null && word.etymology.ety_summary.ETY_summary_meaning!=null ){
                // The summary box is skipped unless etymology, ety_summary and ETY_summary_meaning
                // are all non-null. The arrows around it are drawn either way.
                page.add(new TagImage(
                    new string[]{
                        "sys_images/etymology_round_box.png"
                    }
                ).withLabel(
                    word.etymology.ety_summary.ETY_summary_meaning
                ).withPosition(new Position( 500, firstRowY+titleskip ))
                .withDelay(IMG_DELAY1)
                .withFont(40,"black","#7663e6",FontName.NEX_ON_Lv1_Gothic_Low_OTFBold)
                );
            }
            // 終端矢印
            page.add(new TagImage(
                new string[]{
                    "sys_images/ety_arrow.png"
                }
            ).withPosition(new Position( 500, firstRowY+titleskip*2 ))
            .withDelay(IMG_DELAY2)
            );

            // 単語拡大テキスト
            page.add(new TagImage(
                new string[]{
                    "sys_images/etymology_round_box.png"
                }
            ).withLabel(
                "^"+word.getEntry()+"^ : "+word.getMeaning()
            ).withPosition(new Position( 500, firstRowY+titleskip*3 ))
            .withDelay(IMG_DELAY2)
            .withFont(40,"black","#7663e6",FontName.NEX_ON_Lv1_Gothic_Low_OTFBold)
            );
            // 単語拡大テキスト背景
            page.add(new TagImage(
                new string[]{
                    "sys_images/etymology_round_box.png"
                }
            ).withPosition(new Position( 500, firstRowY+titleskip*3 ))
            .withDelay(IMG_DELAY2)
            );
            // 単語拡大テキスト全文ハイライト
            page.add(new TagText(
                "^"+word.getEntry()+"^ : "+word.getMeaning()
            ).withPosition(new Position( 500, firstRowY+titleskip*3 ))
            .withDelay(IMG_DELAY2)
            .withFont(40,"black","#7663e6",FontName.NEX_ON_Lv1_Gothic_Low_OTFBold));


        }
        //// 次へボタン
        page.addAll( AppTagWriterConf.getNextButton(options,PAGEID_NEXT_SYMBOL,IMG_DELAY3) );

        return new TagWriter(page).toGen();

    }


}
