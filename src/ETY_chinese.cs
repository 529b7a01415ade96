/// <summary>
/// A Chinese character and its meaning.
/// </summary>
public class ETY_chinese
{
    public string ety_chinese_text;
    public string ety_chinese_meaning;
}
