/// <summary>
/// Helpers for content paths.
/// </summary>
public static class FnCmsCommon
{
    /// <summary>
    /// Whether the path lies under the contents folder ("/CONTENTS").
    /// </summary>
    public static bool isCONTENTS(string path)
    {
        return path.StartsWith(CmsConf.SLASH_CONTENTS);
    }
}
