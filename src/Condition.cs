/// <summary>
/// A test of a script variable against a value, e.g. "var.x == pass". The player evaluates it.
/// </summary>
public class Condition
{
    private string var;
    private ConditionSign sign;
    private string value;

    public Condition(string var, ConditionSign sign, string value)
    {
        this.var = var;
        this.sign = sign;
        this.value = value;
    }

    public string getVar()
    {
        return var;
    }

    public ConditionSign getSign()
    {
        return sign;
    }

    public string getValue()
    {
        return value;
    }

    /// <summary>
    /// A condition without a variable counts as no condition.
    /// </summary>
    public bool isValid()
    {
        return !string.IsNullOrEmpty(var);
    }

    /// <summary>
    /// "var==value", "var!=value" or "var>value".
    /// </summary>
    public override string ToString()
    {
        string op = sign == ConditionSign.EQUALS ? "==" : sign == ConditionSign.NOT_EQUALS ? "!=" : ">";
        return var + op + value;
    }
}
