/// <summary>
/// The summary of an etymology.
/// </summary>
public class ETY_summary
{
    public string ETY_summary_meaning;
}
