using UnityEngine;

/// <summary>
/// One wrapped line of a TortevioString with its colour.
/// </summary>
public class TortevioFont
{
    private string text;
    private Color color;

    public TortevioFont(string text, Color color)
    {
        this.text = text;
        this.color = color;
    }

    public string getStringTrim()
    {
        return text.Trim();
    }

    public Color getJColor()
    {
        return color;
    }
}
