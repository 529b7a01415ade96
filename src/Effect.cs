using System.Collections.Generic;

/// <summary>
/// One effect on a tag: its kind and parameters. Parameter 0 is the effect's name, the values
/// given with it start at 1.
/// </summary>
public class Effect
{
    private List<string> param = new List<string>();

    public Effect(EffectType type, string[] param)
    {
        this.param.Add(type.getName());
        this.param.AddRange(param);
    }

    public string getName()
    {
        return param[0];
    }

    public bool equals(EffectType type)
    {
        return type != null && type.getName() == getName();
    }

    /// <summary>
    /// Null when there is no parameter i.
    /// </summary>
    public string getParam(int i)
    {
        return i < param.Count ? param[i] : null;
    }

    /// <summary>
    /// "name", or "name(p1,p2,...)" with parameters.
    /// </summary>
    public override string ToString()
    {
        if (param.Count == 1)
        {
            return param[0];
        }
        return param[0] + "(" + string.Join(",", param.GetRange(1, param.Count - 1)) + ")";
    }
}
