/*
 * Builds the English-to-English lesson for one word and serializes it through TagWriter as two
 * pages, a definition page and a sentence page, inside one TagLeedo named "eng2eng". toGenInternal
 * reads word.eng2eng plus the entry and its pronunciations, and returns null when eng2eng is null.
 * The definition page's next button points at the sentence page's id, and the sentence page hands
 * off to PAGEID_NEXT_SYMBOL. All button delays are scaled by options.getShortRate().
 */
using System.Collections.Generic;
using UnityEngine;
using Libs;
using System;

public class Eng2engContentsGenerator : DataGenerator {

    private TagWriterOptions options;
    private BasicWord  word;

    public Eng2engContentsGenerator(TagWriterOptions options, BasicWord word){
        this.options = options;
        this.word = word;
    }

    /// <summary>
    /// Both page ids start with the entry's line form from AppTagWriterConf.entry2line. A seq of 0
    /// gives the ".definition" id and any other value gives the ".sentence" id, so page1 must use 0
    /// and its next button must use 1.
    /// </summary>
    private string getPageid(int seq){
        return "eng2eng."+AppTagWriterConf.entry2line(word.getEntry())+"."+(seq==0?"definition":"sentence");
    }
    private string getPageidNext(int seq){
        return seq==0 ? getPageid(1) : DataGenerator.PAGEID_NEXT_SYMBOL;
    }

    public override string toGenInternal(){
        if( word.eng2eng == null ) return null;
        TagLeedo lee = new TagLeedo("eng2eng");

        // 定義ページ
        TagPage page1 = new TagPage(getPageid(0));
        // When the entry's test-pass variable equals "pass", the definition page is set to
        // auto-pass to PAGEID_NEXT_SYMBOL. getEntryidx() must not be null here, because its .Value
        // is read.
        page1.setAutoPassPage(
            PAGEID_NEXT_SYMBOL,
            new Condition(
                AppTagWriterConf.getEntryTestPassVar(word.getEntry(),word.getEntryidx().Value),
                ConditionSign.EQUALS,
                "pass"
            )
        );
        // 部品ページ
        page1.add(new TagImage(//背景
            new string[]{
                "images/learning_bg.png"
            }
        ));
        // 部品ページ
        if( word.eng2eng.image != null ){
            TagImage img_ob = new TagImage(
                new string[]{
                    word.eng2eng.image.getImgUrl_forService()
                }
            )
            .addEffect(EffectType.FLOATING)
            .withPosition(new Position( 300, 500, 600, 600 ))
            ;
            page1.add(img_ob);
        }

        // 定義解析
        List<TortevioFont> definitions = new List<TortevioFont>();
        if(word.eng2eng.definition!=null){
            // TortevioString wraps the definition at size 50 with a line width of 1000, and each
            // returned item is one line. With no definition the list stays empty, and the
            // definition text below is skipped.
            var step1_bfont = new TortevioString(50,"white","#7663e6");
            step1_bfont.setLineWidth(1000);
            definitions = step1_bfont.setString(word.eng2eng.definition);
        }

        // 同意語判定
        bool is_synonyms = word.eng2eng.synonyms!=null && word.eng2eng.synonyms.CompareTo(word.getEntry())!=0;

        // 座標計算
        int block_height = Mathf.RoundToInt(70*((is_synonyms?3.5f:3)+definitions.Count));//ブロック高さ

        // 部品ページ
        int base_height = 400 - Mathf.RoundToInt(block_height*0.5f) + Mathf.RoundToInt(70*0.8f);
        // The layout centers a block that is 70 units per line: 3 lines, or 3.5 when synonyms
        // exist and differ from the entry, plus the definition lines. With 2 definition lines and
        // no synonyms, block_height is 70*5 = 350, so the entry's y is 400 - 175 + 56 = 281.
        page1.add(new TagText(
            word.getEntry()
        )
        .withFont(80,"#7663e6")
        .addEffect(EffectType.FLOATING)
        .withPosition(550,base_height)
        .withAlign(Halign.LEFT)
        );

        // 定義（入力文字数で高さが変わる）
        if( 0 < definitions.Count){
            // The definition's y comes from the same block height. For the 2-line case above it is
            // 600 + round(175 - 2.31*70) = 600 + 13 = 613.
            base_height = 600 + Mathf.RoundToInt(block_height*0.5f - (definitions.Count+0.31f)*70);

            string definition_text = "";
            // The wrapped lines are trimmed and joined with single spaces, so one TagText gets the
            // whole definition.
            for(int i=0;i<definitions.Count;i++){
                if(i!=0) definition_text += " ";
                definition_text +=  definitions[i].getStringTrim();
            }
            Scenegleton<StringWidthProviderObject>.Instance.getStringHeight(
                definition_text,
                45,//size
                0.8f,
                400
            );

            TagText text = new TagText( definition_text )
            .addEffect(EffectType.FLOATING)
            .withPosition(550, base_height, 400, 400)
            .withAlign(Halign.LEFT)
            .withFont(45,"black",FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular)
            ;
            page1.add(text);
        }

        // Pronunciation
        if(word.getPronunciationSize()>0){
            TagSound s = new TagSound();
            // Only the last pronunciation plays. The guard above makes the size at least 1, so sel
            // is always size-1.
            var sel = Math.Max(0, word.getPronunciationSize()-1 );
            s.addUrl( word.pronunciations[sel].getProUrl_forService() );
            page1.add(s);
        }

        // Sound
        if(word.eng2eng.hasSounds()){
            // All eng2eng sounds go into one TagSound in list order, with withDelay(2000) chained
            // onto each addUrl result.
            TagSound s = new TagSound();
            for(int i=0;i<word.eng2eng.sounds.Count;i++){
                s.addUrl( word.eng2eng.getSound_forService(i) ).withDelay(2000) ;
            }
            page1.add(s);
        }

        // 次へボタン
        page1.addAll( AppTagWriterConf.getNextButton(options,getPageid(1),(int)(3000*options.getShortRate())) );

        lee.add(page1);

		// Tpl3 画像-文章-定義
		TagPage page2 = new TagPage(getPageid(1));

		//// 部品ページ
        page2.add(new TagImage(
            new string[]{
                "images/learning_bg.png"
            }
        ));
        //// 部品ページ
        page2.addAll( AppTagWriterConf.getLogoAndBar("English 2 English..") );
        //// 部品ページ
        if( word.eng2eng.sentence!=null && word.eng2eng.sentence.hasImage() ){
            // The sentence image is added only when a sentence exists and hasImage() is true. Only
            // the first image URL is used.
            TagImage img_ob = new TagImage(
                new string[]{
                    word.eng2eng.sentence.getFirstImageUrl_forService()
                }
            )
            .addEffect(EffectType.FLOATING)
            .withPosition(new Position( 500, 411 , 586, 694 ))
            ;
            page2.add( img_ob );
        }
        if(word.eng2eng.sentence!=null && word.eng2eng.sentence.SNT_text!=null){
            var bfont = new TortevioString(40,"white","#f3eb96");
            bfont.setLineWidth(777);
            // Carets mark the words to highlight, and the odd-index pieces of the split are the
            // marked ones. For example, "I ^run^ fast" splits into ["I ", "run", " fast"], which
            // highlights "run".
            var word_list = word.eng2eng.sentence.SNT_text.Split(new char[]{'^'});
            var highlight_list = new List<string>();
            for(int i=0;i<word_list.Length;i++){
                if( i%2==1 ) highlight_list.Add( word_list[i] );
            }
            // Wrapping uses the text with the carets removed, so the markers do not count toward
            // the 777 line width. The markers are put back line by line below.
            var use_bfont = bfont.setString( StringUtils.replaceAll( word.eng2eng.sentence.SNT_text, "^", "" ) );

            if(bfont!=null) foreach(var str in bfont.getList()){
            }

            //// 英文
            page2.add( (new TagImage(new string[]{"sys_images/black_40t.png"})).withPosition(new Position( 500, 900, 1000, 160, true )).addEffect( EffectType.FLOATING ) );
            // A single-line sentence sits at y 900. A longer sentence starts at 930 - (n-1)*70, so
            // its last line lands on 930; for example, 3 lines sit at 790, 860 and 930.
            if( use_bfont.Count==1 ){
                var firstLineY = 900 - (use_bfont.Count-1)*70;
                for(int i=0;i<use_bfont.Count;i++){
                    var bfont_obj = use_bfont[i];
                    var snt_str = bfont_obj.getStringTrim();
                    // string.Replace wraps every occurrence of a highlighted word in the line with
                    // carets. SetColorTag then colors those spans #f3eb96.
                    foreach( string replaceword in highlight_list ){
                        snt_str = snt_str.Replace( replaceword, "^"+replaceword+"^" );
                    }
                    TagText text = new TagText( StringUtils.SetColorTag(snt_str,'^',"#f3eb96") )
                    .addEffect(EffectType.FLOATING)
                    .withPosition(500, firstLineY+i*70 )
                    .withFont(50,
                        ColorUtility.ToHtmlStringRGB(bfont_obj.getJColor() ),
                        ColorUtility.ToHtmlStringRGB(bfont_obj.getJColor() ),
                        FontName.NEX_ON_Lv1_Gothic_Low_OTFBold
                    );
                    page2.add( text );

                }

            }else{
                var firstLineY = 930 - (use_bfont.Count-1)*70;
                for(int i=0;i<use_bfont.Count;i++){
                    var bfont_obj = use_bfont[i];
                    var snt_str = bfont_obj.getStringTrim();
                    foreach( string replaceword in highlight_list ){
                        snt_str = snt_str.Replace( replaceword, "^"+replaceword+"^" );
                    }
                    TagText text = new TagText( StringUtils.SetColorTag(snt_str,'^',"#f3eb96") )
                    .addEffect(EffectType.FLOATING)
                    .withPosition(500, firstLineY+i*70 )
                    .withFont(50,
                        ColorUtility.ToHtmlStringRGB(bfont_obj.getJColor() ),
                        ColorUtility.ToHtmlStringRGB(bfont_obj.getJColor() ),
                        FontName.NEX_ON_Lv1_Gothic_Low_OTFBold
                    );
                    page2.add( text );

                }

            }

            //// 日本語
            if(word.eng2eng.sentence.SNT_meaning!=null){
                page2.addAll( AppTagWriterConf.getTranslation( word.eng2eng.sentence.SNT_meaning,0 ) );
            }
        }

		//// SNT音声
        var sound_obj = (new TagSound());
        // The TagSound is added to page2 even when it has no URL. When the sentence has sounds,
        // only the first is used.
        if( word.eng2eng.sentence!=null && word.eng2eng.sentence.getSoundSize()>0 ){
            sound_obj.addUrl(word.eng2eng.sentence.SNT_sounds[0].getUrlForService());
		}
		page2.add( sound_obj );

		//// 次へボタン
        page2.addAll( AppTagWriterConf.getNextButton(options,DataGenerator.PAGEID_NEXT_SYMBOL,(int)(3000*options.getShortRate())) );

		lee.add(page2);

        return new TagWriter(lee).toGen();

    }
}
