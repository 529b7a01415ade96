// Part of the Unity engine stand-in.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// A text entry; onEndEdit is fired by whoever finishes the edit (the host or a test).
    /// </summary>
    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public string text { get; set; } = "";

        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
    }
}
