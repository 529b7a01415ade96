using System.Xml;

/// <summary>
/// Header of a request to the app's server and of its reply; M00 carries a session command (logout).
/// The other headers derive from it and share its XML accessors for the reply.
/// </summary>
public class M00Header
{
    /// <summary>Session commands; EXIT means no server-side logout is pending.</summary>
    public enum CMD
    {
        EXIT,
        LOGOUT
    }

    public CMD cmd;

    public M00Header(CMD cmd)
    {
        this.cmd = cmd;
    }

    protected M00Header()
    {
    }

    /// <summary>The request code sent as the request's cmd attribute.</summary>
    public virtual string getCode()
    {
        return "M00";
    }

    /// <summary>Writes the header's fields as attributes of the request element.</summary>
    public virtual void write(XmlElement request)
    {
        request.SetAttribute("command", cmd.ToString());
    }

    /// <summary>Reads the reply element into the header.</summary>
    public virtual void read(XmlElement response)
    {
    }

    public XmlNode GetChildNode(XmlNodeList list, int i)
    {
        return i < list.Count ? list[i] : null;
    }

    /// <summary>The number in the child element name, or null when it is missing or not a number.</summary>
    public int? GetIntegerValue(XmlNode node, string name)
    {
        int value;
        return int.TryParse(GetStringValue(node, name), out value) ? value : (int?)null;
    }

    /// <summary>The text of the child element name, or null when it is missing.</summary>
    public string GetStringValue(XmlNode node, string name)
    {
        XmlElement child = node[name];
        return child == null ? null : child.InnerText;
    }

    /// <summary>Every child element called name (an empty list when there is none).</summary>
    public XmlNodeList GetNodeListValue(XmlNode node, string name)
    {
        return node.SelectNodes(name);
    }
}
