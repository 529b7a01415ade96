// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// Shows a texture.
    /// </summary>
    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }
}
