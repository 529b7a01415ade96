/// <summary>
/// Alignment of a tag: horizontal, and vertical when one is given.
/// </summary>
public class Align
{
    private Halign halign;
    private Valign? valign;

    public Align(Halign halign)
    {
        this.halign = halign;
    }

    public Align(Halign halign, Valign valign)
    {
        this.halign = halign;
        this.valign = valign;
    }

    public Halign getHalign()
    {
        return halign;
    }

    /// <summary>
    /// Null when only the horizontal alignment was given.
    /// </summary>
    public Valign? getValign()
    {
        return valign;
    }
}
