namespace Libs
{
    /// <summary>
    /// Horizontal alignment: which side of the element its x coordinate marks.
    /// </summary>
    public enum Halign
    {
        LEFT,
        CENTER,
        RIGHT
    }
}
