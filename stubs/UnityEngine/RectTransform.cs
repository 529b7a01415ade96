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

        /// <summary>The local position's x and y.</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        /// <summary>The rectangle around the pivot: sizeDelta plus the anchors' share of the parent's size.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                if (parent is RectTransform p)
                {
                    Rect pr = p.rect;
                    size += new Vector2((anchorMax.x - anchorMin.x) * pr.width, (anchorMax.y - anchorMin.y) * pr.height);
                }
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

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
