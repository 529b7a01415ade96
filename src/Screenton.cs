using UnityEngine;

/// <summary>
/// The one screen of T: found in the scene or created (an object named after T under GameMain's canvas).
/// Kept once found, since hidden screens are inactive and the scene search skips them.
/// </summary>
public class Screenton<T> where T : Screen
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
            }
            if (instance == null)
            {
                GameObject screen = new GameObject(typeof(T).Name);
                Canvas canvas = Singleton<GameMain>.Instance.canvas;
                if (canvas != null)
                {
                    screen.transform.SetParent(canvas.transform, false);
                }
                instance = screen.AddComponent<T>();
            }
            return instance;
        }
    }
}
