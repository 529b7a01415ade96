// Part of the Unity engine stand-in.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// A button; a click is onClick.Invoke().
    /// </summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
