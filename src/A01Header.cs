using System.Xml;

/// <summary>
/// A01: asks the server for the signed-in user's pending alarms; the reply holds one alarm element each.
/// </summary>
public class A01Header : M00Header
{
    /// <summary>The reply's alarm elements; null when there are none.</summary>
    public XmlNodeList AlarmNodeList;

    public override string getCode()
    {
        return "A01";
    }

    public override void write(XmlElement request)
    {
    }

    public override void read(XmlElement response)
    {
        XmlNodeList list = GetNodeListValue(response, "alarm");
        AlarmNodeList = list.Count > 0 ? list : null;
    }
}
