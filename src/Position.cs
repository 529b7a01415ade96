using System.Globalization;

/// <summary>
/// Place of a tag on the 1000x1000 virtual screen (centre 500,500), optionally with a box size.
/// The element is scaled into the box keeping its aspect ratio, or stretched to fill it when the
/// position is full.
/// </summary>
public class Position
{
    private float x;
    private float y;
    private MinMaxInt width;
    private MinMaxInt height;
    private bool full;

    public Position(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public Position(int x, int y, int width, int height)
        : this(x, y, width, height, false)
    {
    }

    public Position(int x, int y, int width, int height, bool full)
        : this(x, y)
    {
        this.width = new MinMaxInt(width, width);
        this.height = new MinMaxInt(height, height);
        this.full = full;
    }

    public float getX()
    {
        return x;
    }

    public float getY()
    {
        return y;
    }

    /// <summary>
    /// Null when no box size was given.
    /// </summary>
    public MinMaxInt getWidth()
    {
        return width;
    }

    public MinMaxInt getHeight()
    {
        return height;
    }

    public bool IsFull()
    {
        return full;
    }

    /// <summary>
    /// Scales the coordinates; the box size stays as it is.
    /// </summary>
    public static Position operator *(Position position, float rate)
    {
        Position scaled = (Position)position.MemberwiseClone();
        scaled.x = position.x * rate;
        scaled.y = position.y * rate;
        return scaled;
    }

    /// <summary>
    /// "x,y", with a box "x,y,width,height", and ",full" when the box is stretched.
    /// </summary>
    public override string ToString()
    {
        string text = x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture);
        if (width != null)
        {
            text += "," + width.getMax() + "," + height.getMax() + (full ? ",full" : "");
        }
        return text;
    }
}
