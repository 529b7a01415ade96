// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Where a text sits in its rectangle.
    /// </summary>
    public enum TextAnchor
    {
        UpperLeft,
        MiddleLeft,
        MiddleCenter,
        MiddleRight
    }
}
