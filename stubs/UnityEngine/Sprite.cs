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

        public Vector2 pivot { get; private set; }

        private Sprite()
        {
        }

        /// <summary>pivot is relative (0..1) as in the engine's call; the sprite's pivot is in pixels.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.texture = texture;
            s.rect = rect;
            s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.name = texture != null ? texture.name : "";
            return s;
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return Create(texture, rect, pivot);
        }
    }
}
