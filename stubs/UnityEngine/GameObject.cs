// Part of the Unity engine stand-in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object of the scene: a name, an active flag and components. Its transform is always a RectTransform.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        private bool active = true;

        // a blank prefab from Resources: not part of the scene, never updated
        internal bool isAsset;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform, but in this stub it is always a
            // RectTransform.
            RectTransform t = new RectTransform();
            t.gameObject = this;
            transform = t;
            components.Add(t);
            EngineHost.roots.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || isAsset || destroyed)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // This stub only sets the flag, while Unity also sends OnEnable or OnDisable to the
            // object's scripts.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds a new component of the type; a MonoBehaviour gets Awake at once.</summary>
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            // This stub sends Awake even when the object is inactive, while Unity waits until the
            // object first becomes active.
            if (c is MonoBehaviour mb)
            {
                mb.sendMessage("Awake");
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        /// <summary>This object's and its children's T, depth first in sibling order; only active objects.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            collectInChildren(typeof(T), includeInactive, found);
            return found.ToArray();
        }

        internal void collectInChildren<T>(Type type, bool includeInactive, List<T> found)
        {
            foreach (GameObject g in tree(includeInactive))
            {
                foreach (Component c in g.components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        found.Add((T)(object)c);
                    }
                }
            }
        }

        /// <summary>This object and its descendants, depth first; without includeInactive only active ones.</summary>
        internal List<GameObject> tree(bool includeInactive)
        {
            List<GameObject> list = new List<GameObject>();
            addTree(includeInactive, list);
            return list;
        }

        private void addTree(bool includeInactive, List<GameObject> list)
        {
            if (destroyed || (!includeInactive && !activeInHierarchy))
            {
                return;
            }
            list.Add(this);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.addTree(includeInactive, list);
            }
        }

        internal void destroyComponent(Component c)
        {
            if (c is Transform || !components.Remove(c))
            {
                return;
            }
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                mb.sendMessage("OnDestroy");
            }
        }

        /// <summary>Destroys this object, its components and its children, and takes it out of its parent; notify sends OnDestroy.</summary>
        internal void destroyTree(bool notify = true)
        {
            if (destroyed)
            {
                return;
            }
            transform.detach();
            destroyed = true;
            foreach (Component c in components.ToArray())
            {
                c.destroyed = true;
                if (notify && c is MonoBehaviour mb)
                {
                    mb.sendMessage("OnDestroy");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.destroyTree(notify);
            }
        }

        internal GameObject cloneTree(Transform parent)
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.active = active;
            transform.copyValuesTo(copy.transform);
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            // This stub makes each component afresh with default field values, while Unity's
            // Instantiate copies the components' serialized fields.
            foreach (Component c in components)
            {
                if (!(c is Transform))
                {
                    copy.AddComponent(c.GetType());
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                GameObject childCopy = child.gameObject.cloneTree(copy.transform);
                childCopy.name = child.gameObject.name;
            }
            return copy;
        }
    }
}
