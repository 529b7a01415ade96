// Part of the Unity engine stand-in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Art of the app: not shipped, so every load gives a blank placeholder named after the path's last part
    /// (Sprite and Texture2D 100x100, Font, AudioClip of 1 s); for a component type, a blank prefab: a
    /// GameObject outside the scene holding that component. The same path and type give the same object.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (cache.TryGetValue((typeof(T), path), out Object found) && found != null)
            {
                return (T)found;
            }
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object asset;
            if (typeof(T) == typeof(Sprite))
            {
                Texture2D texture = new Texture2D();
                texture.name = name;
                asset = Sprite.Create(texture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
            }
            else if (typeof(T) == typeof(Texture2D) || typeof(T) == typeof(Texture))
            {
                asset = new Texture2D();
            }
            else if (typeof(T) == typeof(AudioClip))
            {
                asset = AudioClip.Create(name, 44100, 1, 44100, false);
            }
            else if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T)))
            {
                GameObject prefab = new GameObject(name);
                prefab.transform.detach();
                prefab.isAsset = true;
                asset = typeof(T) == typeof(GameObject) ? prefab : prefab.AddComponent(typeof(T));
            }
            else
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
            }
            asset.name = name;
            cache[(typeof(T), path)] = asset;
            return (T)asset;
        }
    }
}
