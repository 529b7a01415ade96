// Part of the Unity engine stand-in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null, as in the engine.
    /// Destroy takes effect at once here (the engine waits for the end of the frame).
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        private string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.destroyTree();
            }
            else if (obj is Component c)
            {
                c.gameObject.destroyComponent(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }

        /// <summary>
        /// A copy of a GameObject (or of a component's GameObject): same name + "(Clone)", active state,
        /// transform values and component types, children copied too; field values are not copied.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is GameObject go)
            {
                return (T)(Object)go.cloneTree(parent);
            }
            if (original is Component c)
            {
                GameObject copy = c.gameObject.cloneTree(parent);
                return (T)(Object)copy.GetComponent(c.GetType());
            }
            T other = (T)original.MemberwiseClone();
            other.name = original.name + "(Clone)";
            return other;
        }

        /// <summary>The first T on an active object of the scene, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>Every T on an active object of the scene, in hierarchy order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject root in EngineHost.roots.ToArray())
            {
                if (typeof(T) == typeof(GameObject))
                {
                    foreach (GameObject g in root.tree(false))
                    {
                        found.Add((T)(Object)g);
                    }
                }
                else
                {
                    root.collectInChildren(typeof(T), false, found);
                }
            }
            return found.ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
