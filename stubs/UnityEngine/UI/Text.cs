// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// Shows a text (nothing is measured or drawn).
    /// </summary>
    public class Text : Graphic
    {
        public string text { get; set; } = "";

        public Font font { get; set; }

        public int fontSize { get; set; } = 14;

        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;

        public bool resizeTextForBestFit { get; set; }
    }
}
