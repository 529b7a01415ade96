// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// A font, known by name only.
    /// </summary>
    public class Font : Object
    {
    }
}
