// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// A blank texture.
    /// </summary>
    public class Texture2D : Texture
    {
    }
}
