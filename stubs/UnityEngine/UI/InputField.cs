// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// A text entry.
    /// </summary>
    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
