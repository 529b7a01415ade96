// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// An image (no pixels are drawn).
    /// </summary>
    public class Texture : Object
    {
    }
}
