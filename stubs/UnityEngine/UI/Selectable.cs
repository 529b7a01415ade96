// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// Base of the clickable UI elements.
    /// </summary>
    public class Selectable : UIBehaviour
    {
        public enum Transition
        {
            None,
            ColorTint,
            SpriteSwap
        }

        public Graphic targetGraphic { get; set; }

        public Transition transition { get; set; } = Transition.ColorTint;

        public SpriteState spriteState { get; set; }
    }
}
