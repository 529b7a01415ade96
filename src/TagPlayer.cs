using System.Collections.Generic;

/// <summary>
/// Runs the script: holds its variables, checks conditions against them and keeps the next-page request.
/// </summary>
public class TagPlayer
{
    private static TagPlayer instance;

    private readonly Dictionary<string, string> vars = new Dictionary<string, string>();
    private NextPageInfo nextPageInfo;

    public static TagPlayer getInstance()
    {
        if (instance == null)
        {
            instance = new TagPlayer();
        }
        return instance;
    }

    /// <summary>
    /// The variable's value, or null when it is not set.
    /// </summary>
    public string getVar(string name)
    {
        string value;
        return name != null && vars.TryGetValue(name, out value) ? value : null;
    }

    /// <summary>
    /// Sets the variable; a value "+n" or "-n" adds n or -n to its int value (0 when unset).
    /// </summary>
    public void setVar(string name, string value)
    {
        int n;
        if (value != null && value.Length > 1 && (value[0] == '+' || value[0] == '-') && int.TryParse(value.Substring(1), out n))
        {
            value = (getVarInt(name, 0) + (value[0] == '+' ? n : -n)).ToString();
        }
        vars[name] = value;
    }

    public int getVarInt(string name, int defaultValue)
    {
        return StringUtils.parseInt(getVar(name), defaultValue);
    }

    /// <summary>
    /// True when the condition holds; a missing or invalid condition always holds. EQUALS and
    /// NOT_EQUALS compare the texts, GREATER the int values.
    /// </summary>
    public bool isOK(Condition condition)
    {
        if (condition == null || !condition.isValid())
        {
            return true;
        }
        string value = getVar(condition.getVar());
        switch (condition.getSign())
        {
            case ConditionSign.EQUALS:
                return value == condition.getValue();
            case ConditionSign.NOT_EQUALS:
                return value != condition.getValue();
            case ConditionSign.GREATER:
                return getVarInt(condition.getVar(), 0) > StringUtils.parseInt(condition.getValue(), 0);
        }
        return true;
    }

    public void setNextPageInfo(NextPageInfo nextPageInfo)
    {
        this.nextPageInfo = nextPageInfo;
    }

    public NextPageInfo getNextPageInfo()
    {
        return nextPageInfo;
    }
}
