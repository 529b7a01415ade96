/// <summary>
/// Kinds of image extension: the roles of the voice recorder's buttons.
/// </summary>
public enum ExtensionType
{
    RECORD_LISTEN,
    RECORD_SHADOWING,
    RECORD_START,
    RECORD_PLAY,
    RECORD_SAVE,
    RECORD_FINAL
}
