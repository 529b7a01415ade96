// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// The root of the UI (nothing is drawn).
    /// </summary>
    public class Canvas : Behaviour
    {
    }
}
