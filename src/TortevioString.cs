using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wraps text into lines no wider than the line width (measured by StringWidthProviderObject),
/// breaking between words; each line keeps the string's colour (the highlight colour is not used
/// by the wrapping).
/// </summary>
public class TortevioString
{
    private int size;
    private string color;
    private int lineWidth;
    private List<TortevioFont> list = new List<TortevioFont>();

    public TortevioString(int size, string color, string highlightColor)
    {
        this.size = size;
        this.color = color;
    }

    public void setLineWidth(int lineWidth)
    {
        this.lineWidth = lineWidth;
    }

    public List<TortevioFont> setString(string text)
    {
        Color lineColor;
        if (!ColorUtility.TryParseHtmlString(color, out lineColor))
        {
            lineColor = Color.white;
        }
        StringWidthProviderObject measure = Scenegleton<StringWidthProviderObject>.Instance;
        list = new List<TortevioFont>();
        string line = "";
        foreach (string word in text.Split(' '))
        {
            string longer = line.Length == 0 ? word : line + " " + word;
            if (line.Length > 0 && measure.getStringWidth(longer, size) > lineWidth)
            {
                list.Add(new TortevioFont(line, lineColor));
                line = word;
            }
            else
            {
                line = longer;
            }
        }
        list.Add(new TortevioFont(line, lineColor));
        return list;
    }

    public IEnumerable<TortevioFont> getList()
    {
        return list;
    }
}
