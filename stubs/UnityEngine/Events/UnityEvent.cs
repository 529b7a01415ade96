// Part of the Unity engine stand-in.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// An event without arguments; Invoke calls the listeners in the order they were added.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}
