/// <summary>
/// Placeholder page ids (filled in by the linker or read by the page player) and shared variable
/// names.
/// </summary>
public static class Names
{
    public const string PAGEID_NEXT_SYMBOL = "$PAGEID_NEXT_SYMBOL$";
    public const string PAGEID_LAST_SYMBOL = "$PAGEID_LAST_SYMBOL$";
    public const string PAGEID_PAGING_RIGHT = "$PAGEID_PAGING_RIGHT$";
    public const string PAGEID_PAGING_LEFT = "$PAGEID_PAGING_LEFT$";
    public const string VAR_CORRECT_CNT = "correct_cnt";
    public const string VAR_INCORRECT_CNT = "incorrect_cnt";
}
