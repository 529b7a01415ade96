/*
 * Builds the single closing page of the basic test, with a result sound and a background, then
 * picks one of two layouts from the options. Outside the study-check flow it shows a title, a
 * subtitle and a completion message, with a back arrow. In the study-check flow it shows a larger
 * title, its own message and close buttons.
 */
using System;

public class BasicTestEndGenerator : DataGenerator
{
    private TagWriterOptions options;
    private string title;
    private string subtitle;

    public BasicTestEndGenerator(TagWriterOptions options, string title, string subtitle) : base()
    {
        this.options = options;
        this.title = title;
        this.subtitle = subtitle;
    }

    public override String toGenInternal()
    {
        TagPage mainPage = new TagPage("basictest.end");

        mainPage.add(new TagSound("sys_audios/effect_result.mp3"));
        mainPage.add(new TagImage("images/learn_intro_background.png"));
        // Any option other than FROM_STUDYCHECK takes this layout. A null title or subtitle only
        // drops that text line, while the completion message is always added, with its language
        // chosen by isKorean.
        if (options != TagWriterOptions.FROM_STUDYCHECK)
        {
            subtitle?.Split(",");
            if (title != null)
                mainPage.add(new TagText(title).withPosition(500, 330)
                .withFont(50, "#616161", "#616161", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular));
            if (subtitle != null)
                mainPage.add(new TagText(subtitle).withPosition(500, 450)
                .withFont(50, "#cccccc"));
            mainPage.add(new TagText(
                        options.isKorean() ? "학습이  모두 종료되었습니다." : "学習が終了しました。")
                        .withPosition(500, 700).withFont(50, "#616161", "#616161", FontName.NEX_ON_Lv1_Gothic_Low_OTFRegular));
            // The arrow leaves through the "$back" page target, and the command tag "B" is added
            // only in this layout.
            mainPage.add(new TagImage("images/puple_arrow.png").withClickPage("$back").withPosition(900, 900));
            mainPage.add(new TagCommand("B"));
        }
        else
        {
            if (title != null)
                mainPage.add(new TagText(title).withPosition(500, 200).withFont(90, "#c0c0c0"));
            mainPage.add(new TagText(
                        options.isKorean() ? "선택한 단어학습이 모두 종료되었습니다." : "選択した単語学習が終了しました。")
                        .withPosition(500, 600).withFont(60, "gray"));
            // In this layout the page is left through close buttons aimed at the study-check page
            // instead of the back arrow.
            mainPage.addAll(AppTagWriterConf.getCloseButton(AppTagWriterConf.getStudycheckPageName(), 10));
        }
        return new TagWriter(mainPage).toGen();
    }
}
