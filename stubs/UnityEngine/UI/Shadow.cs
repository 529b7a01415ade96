// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// A drop shadow on a graphic (not drawn).
    /// </summary>
    public class Shadow : UIBehaviour
    {
    }
}
