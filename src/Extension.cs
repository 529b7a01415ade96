using System.Collections.Generic;

/// <summary>
/// An extra role of an image (a recorder button) with its parameters. Parameter 0 is the kind,
/// the values given with it start at 1 (for the save button: the file names).
/// </summary>
public class Extension
{
    private ExtensionType type;
    private List<string> param = new List<string>();

    public Extension(ExtensionType type, params string[] param)
    {
        this.type = type;
        this.param.Add(type.ToString());
        this.param.AddRange(param);
    }

    public bool equals(ExtensionType type)
    {
        return this.type == type;
    }

    /// <summary>
    /// Null when there is no parameter i.
    /// </summary>
    public string getParam(int i)
    {
        return i < param.Count ? param[i] : null;
    }

    /// <summary>
    /// As written in the script: the kind, then its values in brackets, as an effect is written.
    /// </summary>
    public override string ToString()
    {
        return param.Count == 1 ? param[0] : param[0] + "(" + string.Join(",", param.GetRange(1, param.Count - 1)) + ")";
    }
}
