/*
 * Renders a fallback page with the id "error": an image, a gray title, the subtitle split into
 * lines, and an OK button whose click goes to "$back".
 */
using Libs;
using UnityEngine;

public class ErrorGenerator : DataGenerator {
    private TagWriterOptions options;
    private string title;
    private string subtitle;

    /// <summary>
    /// The one-argument form uses the title "SYSTEM ERROR" and passes null options.
    /// </summary>
    public ErrorGenerator(string error) : this(null,"SYSTEM ERROR",error){}
    public ErrorGenerator(TagWriterOptions options, string title, string subtitle){
        this.options=options;
        this.title=title;
        this.subtitle=subtitle;
    }
    public override string toGenInternal(){
        TagPage page = new TagPage("error");
        //###### 部品ページ
        page.add(new TagImage(
            new string[]{
                "sys_images/noimage.png"
            }
        ).withAlign(Halign.RIGHT,Valign.MIDDLE).withPosition(280,300));
        //###### 部品ページ
        page.add(new TagText(
            title
        )
        .withAlign(Halign.LEFT)
        .withPosition(300,300)
        .withFont(110,"#c0c0c0"));
        //###### 部品ページ
        var lines = StringCutter.cutInHalfIfLong(subtitle,45);
        // Each line from cutInHalfIfLong(subtitle,45) is placed 100 units below the one before,
        // starting at y 500. For example, two lines sit at 500 and 600.
        for(int i=0;i<lines.Count;i++){
            var line = lines[i];
            page.add(new TagText(
                line
            )
            .withPosition(500,500+100*i)
            .withFont(60,"gray"));
        }
        //###### 部品ページ
        page.add(new TagImage(
            new string[]{
                "sys_images/okbutton.png"
            }
        ).withClickPage("$back").withPosition(500,800));

        return new TagWriter(page).toGen();

    }
}
