/*
 * Builds the first etymology page for a word: the entry near the top, its parts in a row below,
 * one pronunciation, and a default move to PAGEID_NEXT_SYMBOL. The page id is "etymology." plus
 * the entry's line form plus ".first". The page auto-passes when the entry's test variable is
 * "pass".
 */
using System.Collections.Generic;
using UnityEngine;
using Libs;

public class EtymologyFirstGenerator : DataGenerator {

    private TagWriterOptions options;
    private BasicWord  word;
    private List<string> entry_parts;

    public EtymologyFirstGenerator(TagWriterOptions options, BasicWord word, List<string> entry_parts){
        this.options = options;
        this.word = word;
        this.entry_parts = entry_parts;
    }

    private string getPageid(string name){
        return "etymology."+AppTagWriterConf.entry2line(word.getEntry())+"."+name;
    }

    public override string toGenInternal(){
        // Flashの参照コンテンツ生成
        // entry parts description
        var page = new TagPage(getPageid("first"));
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
        //// 部品ページ
        page.add( new TagImage(	//ファーストエントリ
            new string[]{
                "sys_images/ety_first.png"
            }
        ));
        //// 部品ページ
        page.add( new TagText(
            word.getEntry()
        )
        .withPosition(500, 350)
        .withFont(100,"black"));
        // Parts are laid out left to right, 300 apart from x 350, so two parts sit at 350 and 650
        // on y 620.
        for(int i=0;i<entry_parts.Count;i++){
            page.add( new TagText(
                entry_parts[i]
            )
            .withPosition(350+i*300, 620));
        }

        //// 発音
        ////// #発音ファイルを一つのみ使用
        if(word.getPronunciationSize()>0){
            // Only the first pronunciation is attached, with withStopNextPage(PAGEID_NEXT_SYMBOL).
            // The fallback TagAutoNextPage below uses a fixed 2001 that, unlike other delays, is
            // not scaled by getShortRate.
            page.add(new TagSound(
                new string[]{
                    word.pronunciations[0].getProUrl_forService()
                }
            ).withStopNextPage(PAGEID_NEXT_SYMBOL));
        }

        //// デフォルト遷移
        page.add(new TagAutoNextPage(PAGEID_NEXT_SYMBOL,2000+1));

        return new TagWriter(page).toGen();

    }

}
