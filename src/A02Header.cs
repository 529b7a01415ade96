using System.Xml;

/// <summary>
/// A02: answers an alarm with the pressed button's name and the typed value (or "").
/// </summary>
public class A02Header : M00Header
{
    private int alarmidx;
    private string btnname;
    private string btnvalue;

    public A02Header(int alarmidx, string btnname, string btnvalue)
    {
        this.alarmidx = alarmidx;
        this.btnname = btnname;
        this.btnvalue = btnvalue;
    }

    public override string getCode()
    {
        return "A02";
    }

    public override void write(XmlElement request)
    {
        request.SetAttribute("alarmidx", alarmidx.ToString());
        request.SetAttribute("btnname", btnname);
        request.SetAttribute("btnvalue", btnvalue);
    }
}
