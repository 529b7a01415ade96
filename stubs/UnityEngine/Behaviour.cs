// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// A component that can be switched off.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }
}
