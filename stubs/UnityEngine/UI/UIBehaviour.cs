// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// Base of the UI components (a MonoBehaviour, as in the engine).
    /// </summary>
    public class UIBehaviour : MonoBehaviour
    {
    }
}
