/// <summary>
/// Slides the object to (targetX, targetY) in the given seconds.
/// </summary>
public class PagingEffect : MoveEffect
{
    public PagingEffect Init(string name, float targetX, float targetY, float seconds)
    {
        Init(name, targetX, targetY, seconds > 0f ? 1f / seconds : 0f, 0f);
        return this;
    }
}
