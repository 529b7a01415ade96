/// <summary>
/// A size limit in virtual units: a minimum and a maximum, each optional.
/// </summary>
public class MinMaxInt
{
    private int? min;
    private int? max;

    public MinMaxInt(int? min, int? max)
    {
        this.min = min;
        this.max = max;
    }

    public int? getMin()
    {
        return min;
    }

    public int? getMax()
    {
        return max;
    }
}
