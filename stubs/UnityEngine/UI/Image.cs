// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// Shows a sprite.
    /// </summary>
    public class Image : Graphic
    {
        public enum Type
        {
            Simple,
            Sliced
        }

        public Sprite sprite { get; set; }

        public Type type { get; set; } = Type.Simple;

        /// <summary>Sizes the element to the sprite's pixel size (anchors joined at anchorMin).</summary>
        public void SetNativeSize()
        {
            if (sprite == null)
            {
                return;
            }
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
}
