/// <summary>
/// A variable an image sets when clicked: value when it is turned on, value2 when a toggle is
/// turned off again.
/// </summary>
public class SetVar
{
    private string var;
    private string value;
    private string value2;

    public SetVar(string var, string value, string value2)
    {
        this.var = var;
        this.value = value;
        this.value2 = value2;
    }

    public string getVar()
    {
        return var;
    }

    public string getValue()
    {
        return value;
    }

    public string getValue2()
    {
        return value2;
    }

    /// <summary>
    /// "var=value", or "var=value/value2" for a toggle.
    /// </summary>
    public override string ToString()
    {
        return var + "=" + value + (value2 != null ? "/" + value2 : "");
    }
}
