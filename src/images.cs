/// <summary>
/// Paths of shared content images.
/// </summary>
public static class images
{
    public const string LEARNING_BG_PNG = "images/learning_bg.png";
}
