/*
 * Builds one selectable list page of all given words. Each word is a card whose click sets that
 * word's entry-test variable to "select" and plays a typing sound. The top bar prompt depends on
 * whether the options mark a personal word set. CalculateCustomPosition lays the cards out in one,
 * two or three columns of five, with the column count chosen from the word count. A next button
 * leaves the page.
 */
using System.Collections.Generic;
using Libs;
using UnityEngine;

public class MyVocaCheckGenerator : DataGenerator
{
    private TagWriterOptions options;

    private System.Collections.Generic.List<BasicWord> words;

    public MyVocaCheckGenerator(TagWriterOptions options, List<BasicWord> words) : base()
    {
        this.options = options;
        this.words = words;
    }

    readonly PointListGroup pointListGroup = new PrecheckPointListGroup();

    // 그룹 위치 계산 함수
    Vector2 CalculateCustomPosition(string pointName, int seq)
    {
        int startX = 500;
        int startY = 300;
        int stepY = 120;
        int stepX = 140;

        switch (pointName)
        {
            case "1": // 기본-단일 그룹
                return new Vector2(startX, startY + seq * stepY);

            case "2": // 이중 그룹 
                if (seq < 5)
                {
                    return new Vector2(startX - stepX, startY + seq * stepY);
                }
                else
                {
                    return new Vector2(startX + stepX, startY + (seq - 5) * stepY);
                }

            case "3": // 삼중 그룹
                if (seq < 5)
                {
                    return new Vector2(startX - stepX * 2, startY + seq * stepY);
                }
                else if (seq < 10)
                {
                    return new Vector2(startX, startY + (seq - 5) * stepY);
                }
                else
                {
                    return new Vector2(startX + stepX * 2, startY + (seq - 10) * stepY);
                }


            default: // 기본-단일 그룹
                return new Vector2(startX, startY + seq * stepY);
        }
    }

    override public string toGenInternal()
    {
        // A null or empty list yields null.
        if (this.words == null || this.words.Count <= 0)
        {
            return null;
        }


        TagPage precheckList = new TagPage("basictest.end*");

        precheckList.add(new TagImage(new string[] { "images/learning_bg.png" }));


        precheckList.addAll(AppTagWriterConf.getLogoAndBar("Precheck List"));


        precheckList.addAll(AppTagWriterConf.getTopBar((this.options.isMyWordset() ? "<color=#7663e6>나의 복습 단어장</color><color=#000000>에서 제외시킬 단어를 모두 선택하세요</color>" : "<color=#7663e6>나의 복습 단어장</color><color=#000000>에 포함시킬 단어를 모두 선택하세요</color>"), 0));

        // Up to 5 words use one column, 6 to 10 use two, and more than 10 use three.
        string name = "1";
        if(words.Count > 5 && words.Count <= 10)
        {
            name = "2";
        }
        else if (words.Count > 10)
        {
            name = "3";
        }

        for (int seq = 0; seq < this.words.Count; seq++)
        {
            BasicWord w = this.words[seq];

            TagImage tagImage = new TagImage(new string[] { "sys_images/precheck_card.png|sys_images/precheck_card_selected.png" });

            tagImage.addClickSetvar(AppTagWriterConf.getEntryTestPassVar(w.getEntry(), w.getEntryidx().Value), "select");
            tagImage.addClickMedia("sys_audios/effect_typing.mp3");

            tagImage.setSelected(false);
            tagImage.setLabel(w.getEntry());
            tagImage.setFont(60, "#7663e6");

            Vector2 customPos = CalculateCustomPosition(name, seq);
            tagImage.setPosition(new Position((int)customPos.x, (int)customPos.y));

            precheckList.add(tagImage);

        }

        // The next button appears with no delay.
        precheckList.addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", 0, false));

        return new TagWriter(precheckList).toGen();
    }
}
