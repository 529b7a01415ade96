// Part of the Unity engine stand-in.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// An on/off switch. Changing isOn fires onValueChanged; its graphic is shown (enabled) only while on
    /// (the engine fades the graphic's alpha instead).
    /// </summary>
    public class Toggle : Selectable
    {
        public enum ToggleTransition
        {
            None,
            Fade
        }

        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool on;

        public ToggleTransition toggleTransition { get; set; } = ToggleTransition.Fade;

        public Graphic graphic { get; set; }

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public bool isOn
        {
            get { return on; }
            set { set(value); }
        }

        private void Start()
        {
            showGraphic();
        }

        private void set(bool value)
        {
            if (on == value)
            {
                return;
            }
            on = value;
            showGraphic();
            onValueChanged.Invoke(on);
        }

        private void showGraphic()
        {
            if (graphic != null)
            {
                graphic.enabled = on;
            }
        }
    }
}
