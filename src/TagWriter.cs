using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;

/// <summary>
/// Turns pages into script text. A page is its "[pageid]" line, a "page" line for a non-normal
/// page type, then one XML-style element per tag whose attributes are the values set on the tag.
/// A container's pages follow each other with no header; with no page at all it writes null. Lines
/// end with DataGenerator.lineSeparator.
/// </summary>
public class TagWriter
{
    private List<TagPage> pages;
    private StringBuilder line;

    public TagWriter(TagPage page)
    {
        pages = new List<TagPage> { page };
    }

    /// <summary>
    /// Also takes a TagDorlebex.
    /// </summary>
    public TagWriter(TagLeedo leedo)
    {
        pages = leedo.getList();
    }

    private TagWriter()
    {
    }

    public string toGen()
    {
        if (pages.Count == 0)
        {
            return null;
        }
        List<string> lines = new List<string>();
        foreach (TagPage page in pages)
        {
            lines.Add("[" + page.getName() + "]");
            if (page.getPageType() != PageType.NORMAL)
            {
                lines.Add(element("page", () => attribute("type", page.getPageType().getValue())));
            }
            foreach (Tag tag in page.getList())
            {
                lines.Add(element(tag.getElementName(), () => tag.writeAttributes(this)));
            }
        }
        return string.Join(DataGenerator.lineSeparator, lines);
    }

    /// <summary>
    /// One tag's element.
    /// </summary>
    public static string write(Tag tag)
    {
        TagWriter writer = new TagWriter();
        return writer.element(tag.getElementName(), () => tag.writeAttributes(writer));
    }

    private string element(string name, Action writeAttributes)
    {
        line = new StringBuilder("<").Append(name);
        writeAttributes();
        return line.Append(" />").ToString();
    }

    /// <summary>
    /// Adds name="value" to the current element; a null value or an empty list is left out. A
    /// list is written as its items joined by "|". Values are escaped for XML, line breaks
    /// included, so an element stays on one line; "$", "[" and "*" are kept as they are.
    /// </summary>
    public void attribute(string name, object value)
    {
        string text;
        if (value == null)
        {
            return;
        }
        if (value is bool b)
        {
            text = b ? "true" : "false";
        }
        else if (value is IEnumerable list && !(value is string))
        {
            List<string> items = new List<string>();
            foreach (object item in list)
            {
                items.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
            }
            if (items.Count == 0)
            {
                return;
            }
            text = string.Join("|", items);
        }
        else
        {
            text = Convert.ToString(value, CultureInfo.InvariantCulture);
        }
        text = SecurityElement.Escape(text).Replace("\r", "&#13;").Replace("\n", "&#10;");
        line.Append(' ').Append(name).Append("=\"").Append(text).Append('"');
    }
}
