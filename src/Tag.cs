using System.Collections.Generic;

/// <summary>
/// One element of a script page. Holds what every kind shares: layer, position, effects, show and
/// hide delays, font and alignment. Values no setter touched stay null and are not written.
/// </summary>
public abstract class Tag
{
    protected string id;
    protected Layer layer;
    protected Position position;
    protected List<Effect> effectList = new List<Effect>();
    protected int? delay_start;
    protected int? delay_end;
    protected TagFont font;
    protected Align align;

    /// <summary>
    /// Set by the tag's view once its resources are ready; a paired image waits for its sound.
    /// </summary>
    public bool Loaded { get; set; }

    /// <summary>
    /// Element name of this kind in the script.
    /// </summary>
    public abstract string getElementName();

    /// <summary>
    /// Writes this tag's values as attributes; each kind adds its own after the shared ones.
    /// </summary>
    public virtual void writeAttributes(TagWriter writer)
    {
        writer.attribute("id", id);
        writer.attribute("layer", layer);
        writer.attribute("position", position);
        writer.attribute("effect", effectList);
        writer.attribute("delay", delay_start);
        writer.attribute("delayend", delay_end);
        if (font != null)
        {
            writer.attribute("size", font.getSize());
            writer.attribute("color", font.getColor());
            writer.attribute("color2", font.getColor2());
            writer.attribute("font", font.getFontName() == FontName.None ? null : (object)font.getFontName());
        }
        if (align != null)
        {
            writer.attribute("halign", align.getHalign());
            writer.attribute("valign", align.getValign());
        }
    }

    public string getID()
    {
        return id;
    }

    /// <summary>
    /// The id other tags bind to, and the page finds or removes the tag by.
    /// </summary>
    public Tag withID(string id)
    {
        this.id = id;
        return this;
    }

    public Layer getLayer()
    {
        return layer;
    }

    /// <summary>
    /// Null when no position was set (the view then uses the centre).
    /// </summary>
    public Position getPosition()
    {
        return position;
    }

    public List<Effect> getEffectList()
    {
        return effectList;
    }

    public bool hasEffect(EffectType type)
    {
        return effectList.Exists(effect => effect.equals(type));
    }

    public int getDelay_Start()
    {
        return delay_start ?? 0;
    }

    public int getDelay_End()
    {
        return delay_end ?? 0;
    }

    /// <summary>
    /// Null when no font was set.
    /// </summary>
    public TagFont getFont()
    {
        return font;
    }

    public string getFont_Color()
    {
        return font?.getColor();
    }

    public string getFont_Color2()
    {
        return font?.getColor2();
    }

    /// <summary>
    /// CENTER when no alignment was set.
    /// </summary>
    public Halign getAlign_Halign()
    {
        return align == null ? Halign.CENTER : align.getHalign();
    }

    /// <summary>
    /// MIDDLE when no vertical alignment was set.
    /// </summary>
    public Valign getAlign_Valign()
    {
        return align?.getValign() ?? Valign.MIDDLE;
    }

    protected void putEffect(EffectType type, string[] param)
    {
        effectList.Add(new Effect(type, param));
    }

    protected void putFont(int size, string color, string color2, FontName fontName)
    {
        font = new TagFont(size, color, color2, fontName);
    }

    /// <summary>
    /// The tag as written in the script.
    /// </summary>
    public override string ToString()
    {
        return TagWriter.write(this);
    }
}
