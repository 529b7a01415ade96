/*
 * Emits a "close*" page with an optional title and subtitle and an OK button that returns through
 * "$back". The trailing "*" makes the page a skip-to target for DataGeneratorLinker. The
 * one-argument constructor takes its title from the options label and sets no subtitle.
 */
using System;

public class CloseGenerator : DataGenerator {
    private TagWriterOptions options;
    private String title;
    private String subtitle;

    public CloseGenerator(TagWriterOptions options) : this(options, options.getLabel(), null) {
    }

    public CloseGenerator(TagWriterOptions options, String title, String subtitle) : base() {
        this.options = options;
        this.title = title;
        this.subtitle = subtitle;
    }

    public override String toGenInternal() {
        TagPage mainPage = new TagPage("close*");
        if (title != null)
            mainPage.add(new TagText(title).withPosition(500, 400).withFont(110, "#c0c0c0"));
        if (subtitle != null)
            mainPage.add((new TagText(subtitle).withPosition(500, 600).withFont(60, "gray")));
        mainPage.add(new TagImage("sys_images/okbutton.png").withClickPage("$back").withPosition(500, 700));
        return new TagWriter(mainPage).toGen();
    }
}
