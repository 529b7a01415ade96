/// <summary>
/// One image file of an image tag. Scripts name plain files, so every image shows motion 0,
/// frame 0 of its sprite sheet.
/// </summary>
public class ImagePath
{
    private string path;
    private int motion;
    private int frame;

    public ImagePath(string path)
    {
        this.path = path;
    }

    public string getPath()
    {
        return path;
    }

    public int getMotion()
    {
        return motion;
    }

    public int getFrame()
    {
        return frame;
    }

    public override string ToString()
    {
        return path;
    }
}
