// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// An image's size (no pixels are drawn).
    /// </summary>
    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }
    }
}
