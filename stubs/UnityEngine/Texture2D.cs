// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// A blank texture of a given size.
    /// </summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
