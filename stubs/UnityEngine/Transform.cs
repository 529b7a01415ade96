// Part of the Unity engine stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Place of a GameObject in the tree: parent, children in sibling order (draw order), local position,
    /// scale and rotation. World position and scale follow the parents' position and scale (rotation is
    /// not applied to positions here).
    /// </summary>
    public class Transform : Component
    {
        /// <summary>
        /// Holds the parent link and ordered child list behind the scene tree, with parentless
        /// objects kept in EngineHost.roots; world position and scale come from per-axis
        /// multiplication up the parents.
        /// </summary>
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 eulerAngles;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// Angles read back exactly as set, unlike Unity, which stores a rotation and returns
        /// angles normalised to 0 to 360, so -90 reads as 270 there.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPosition;
                }
                return parentTransform.position + scale(parentTransform.lossyScale, localPosition);
            }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                    return;
                }
                localPosition = unscale(value - parentTransform.position, parentTransform.lossyScale, localPosition);
            }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : scale(parentTransform.lossyScale, localScale); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>The child of that name ("a/b" walks down), or null.</summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>Moves under p as its last child; with worldPositionStays the world position and scale are kept.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            detach();
            parentTransform = p;
            if (p == null)
            {
                EngineHost.roots.Add(gameObject);
            }
            else
            {
                p.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                localScale = p == null ? worldScale : unscale(worldScale, p.lossyScale, localScale);
            }
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null)
            {
                EngineHost.roots.Remove(gameObject);
                EngineHost.roots.Insert(Mathf.Clamp(index, 0, EngineHost.roots.Count), gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
                parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
            }
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        /// <summary>Takes the object out of its parent's children (or the scene roots).</summary>
        internal void detach()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                EngineHost.roots.Remove(gameObject);
            }
            parentTransform = null;
        }

        internal virtual void copyValuesTo(Transform other)
        {
            other.localPosition = localPosition;
            other.localScale = localScale;
            other.eulerAngles = eulerAngles;
        }

        private static Vector3 scale(Vector3 s, Vector3 v)
        {
            return new Vector3(s.x * v.x, s.y * v.y, s.z * v.z);
        }

        // v divided by s; where s is 0 the old value stays
        private static Vector3 unscale(Vector3 v, Vector3 s, Vector3 old)
        {
            return new Vector3(s.x != 0 ? v.x / s.x : old.x, s.y != 0 ? v.y / s.y : old.y, s.z != 0 ? v.z / s.z : old.z);
        }
    }
}
