/// <summary>
/// Page settings: the auto-pass page (taken at once when its condition holds on entry) and
/// auto-pile (the page is laid over the previous one instead of replacing it).
/// </summary>
public class TagConfig : Tag
{
    private string autoPassPage;
    private Condition autoPassCondition;
    private bool? autoPile;

    public override string getElementName()
    {
        return "config";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("autopasspage", autoPassPage);
        writer.attribute("autopasscondition", autoPassCondition);
        writer.attribute("autopile", autoPile);
        base.writeAttributes(writer);
    }

    public TagConfig withAutoPassPage(string pageid, Condition condition)
    {
        autoPassPage = pageid;
        autoPassCondition = condition;
        return this;
    }

    public TagConfig withAutoPile(bool autoPile)
    {
        this.autoPile = autoPile;
        return this;
    }

    public string getAutoPassPage()
    {
        return autoPassPage;
    }

    public Condition getAutoPassCondition()
    {
        return autoPassCondition;
    }

    public bool isAutoPile()
    {
        return autoPile ?? false;
    }

    public TagConfig copy()
    {
        return (TagConfig)MemberwiseClone();
    }
}
