namespace Libs
{
    /// <summary>
    /// Font named by a tag. None (also written NULL) means the tag names no font.
    /// </summary>
    public enum FontName
    {
        None,
        NULL = None,
        NEX_ON_Lv1_Gothic_Low_OTFRegular,
        NEX_ON_Lv1_Gothic_Low_OTFBold
    }
}
