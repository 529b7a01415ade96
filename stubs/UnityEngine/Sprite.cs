// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// A part of a texture, with its size in pixels.
    /// </summary>
    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }

        public Texture2D texture { get; private set; }

        private Sprite()
        {
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.texture = texture;
            s.rect = rect;
            s.name = texture != null ? texture.name : "";
            return s;
        }
    }
}
