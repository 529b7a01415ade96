using System.Xml;

/// <summary>
/// One request to the app's server: the header's code, the signed-in user and the header's fields.
/// </summary>
public class NewRequest
{
    public readonly M00Header header;

    public NewRequest(M00Header header)
    {
        this.header = header;
    }

    public XmlElement toXml()
    {
        XmlElement request = AppComm.newRequest(header.getCode());
        if (GameMain.resultSaveLogin != null)
        {
            request.SetAttribute("useridx", GameMain.resultSaveLogin.getUseridx().ToString());
        }
        header.write(request);
        return request;
    }
}
