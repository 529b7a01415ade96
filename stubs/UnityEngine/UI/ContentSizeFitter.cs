// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// Says how an element's size follows its content (no layout is computed here).
    /// </summary>
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            PreferredSize
        }

        public FitMode horizontalFit { get; set; } = FitMode.Unconstrained;

        public FitMode verticalFit { get; set; } = FitMode.Unconstrained;
    }
}
