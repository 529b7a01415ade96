/// <summary>
/// A text on a page. The text may hold rich-text colour tags and ^...^ highlights (coloured with
/// the font's second colour).
/// </summary>
public class TagText : Tag
{
    private string text;

    public TagText(string text)
    {
        this.text = text;
    }

    public override string getElementName()
    {
        return "text";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("text", text);
        base.writeAttributes(writer);
    }

    public string getText()
    {
        return text;
    }

    /// <summary>
    /// The x of the position, 500 (the centre) when none was set.
    /// </summary>
    public float getPosition_X()
    {
        return position == null ? 500 : position.getX();
    }

    public float getPosition_Y()
    {
        return position == null ? 500 : position.getY();
    }

    /// <summary>
    /// A copy of this tag showing another text.
    /// </summary>
    public Tag clone(string newText)
    {
        TagText copy = (TagText)MemberwiseClone();
        copy.text = newText;
        return copy;
    }

    public TagText withPosition(int x, int y)
    {
        position = new Position(x, y);
        return this;
    }

    /// <summary>
    /// A box of width x height; the text wraps inside it.
    /// </summary>
    public TagText withPosition(int x, int y, int width, int height)
    {
        position = new Position(x, y, width, height);
        return this;
    }

    public TagText withPosition(Position position)
    {
        this.position = position;
        return this;
    }

    public void setPosition(int x, int y)
    {
        position = new Position(x, y);
    }

    public TagText withFont(int size)
    {
        putFont(size, null, null, FontName.None);
        return this;
    }

    public TagText withFont(int size, string color)
    {
        putFont(size, color, null, FontName.None);
        return this;
    }

    public TagText withFont(int size, string color, string color2)
    {
        putFont(size, color, color2, FontName.None);
        return this;
    }

    public TagText withFont(int size, string color, FontName fontName)
    {
        putFont(size, color, null, fontName);
        return this;
    }

    public TagText withFont(int size, string color, string color2, FontName fontName)
    {
        putFont(size, color, color2, fontName);
        return this;
    }

    public void setFont(int size, string color)
    {
        putFont(size, color, null, FontName.None);
    }

    public TagText addEffect(EffectType type, params string[] param)
    {
        putEffect(type, param);
        return this;
    }

    public TagText withAlign(Halign halign)
    {
        align = new Align(halign);
        return this;
    }

    public void setAlign(Align align)
    {
        this.align = align;
    }

    public TagText withDelay(int start)
    {
        delay_start = start;
        return this;
    }

    /// <summary>
    /// Shown from start until end, both in ms.
    /// </summary>
    public TagText withDelay(int start, int end)
    {
        delay_start = start;
        delay_end = end;
        return this;
    }
}
