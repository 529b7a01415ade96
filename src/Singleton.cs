/// <summary>
/// Plain (non-scene) singleton base: Instance returns the stored instance, creating one with new T()
/// on first use unless a subclass stored itself first (as GameMain does).
/// </summary>
public class Singleton<T> where T : class, new()
{
    protected static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
