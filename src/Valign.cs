namespace Libs
{
    /// <summary>
    /// Vertical alignment: which side of the element its y coordinate marks. The scripts only use
    /// the centre.
    /// </summary>
    public enum Valign
    {
        MIDDLE
    }
}
