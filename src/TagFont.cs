/// <summary>
/// Font of a tag's text: size in virtual units, colour, highlight colour for ^...^ spans and
/// font name.
/// </summary>
public class TagFont
{
    private int size;
    private string color;
    private string color2;
    private FontName fontName;

    public TagFont(int size, string color, string color2, FontName fontName)
    {
        this.size = size;
        this.color = color;
        this.color2 = color2;
        this.fontName = fontName;
    }

    public float getSize()
    {
        return size;
    }

    public string getColor()
    {
        return color;
    }

    public string getColor2()
    {
        return color2;
    }

    public FontName getFontName()
    {
        return fontName;
    }

    public void setFontName(FontName fontName)
    {
        this.fontName = fontName;
    }
}
