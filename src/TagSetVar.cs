/// <summary>
/// Sets a script variable when the page shows. A value "+n" or "-n" adds to the variable.
/// </summary>
public class TagSetVar : Tag
{
    private string var;
    private string value;

    public TagSetVar(string var, string value)
    {
        this.var = var;
        this.value = value;
    }

    public override string getElementName()
    {
        return "setvar";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("var", var);
        writer.attribute("value", value);
        base.writeAttributes(writer);
    }

    public string getVar()
    {
        return var;
    }

    public string getValue()
    {
        return value;
    }
}
