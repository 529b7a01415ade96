/// <summary>
/// Global context holder: the running activity.
/// </summary>
public class JContext : Singleton<JContext>
{
    public Activity activity;
}
