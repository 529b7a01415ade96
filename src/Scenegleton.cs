using UnityEngine;

/// <summary>
/// Scene singleton: Instance is the one scene object holding T, created on a new GameObject named
/// after T when the scene has none.
/// </summary>
public class Scenegleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance
    {
        get
        {
            T found = Object.FindObjectOfType<T>();
            if (found != null)
            {
                return found;
            }
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }
    }
}
