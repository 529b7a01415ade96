/// <summary>
/// The Chinese-character data of a morpheme.
/// </summary>
public class ETY_chineses
{
    public ETY_chinese ety_chinese;
}
