// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// The transform of a UI object: size, pivot and anchors. Every GameObject of the stand-in has one.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        internal override void copyValuesTo(Transform other)
        {
            base.copyValuesTo(other);
            if (other is RectTransform r)
            {
                r.sizeDelta = sizeDelta;
                r.pivot = pivot;
                r.anchorMin = anchorMin;
                r.anchorMax = anchorMax;
            }
        }
    }
}
