using Libs;

/// <summary>
/// Waits delay seconds, then moves the object from where it stands to (x, y) in 1/speed seconds.
/// </summary>
public class MoveEffect : JEffect
{
    private float startX;
    private float startY;
    private float targetX;
    private float targetY;
    private float duration;
    private float delay;

    public MoveEffect Init(string name, float x, float y, float speed, float delay)
    {
        effectName = name;
        startX = Util.GetX(transform);
        startY = Util.GetY(transform);
        targetX = x;
        targetY = y;
        duration = speed > 0f ? 1f / speed : 0f;
        this.delay = delay;
        return this;
    }

    /// <summary>
    /// The target is x and y worked out from where the object stands now (a missing one keeps that axis).
    /// </summary>
    public MoveEffect Init(string name, SignedFloat x, SignedFloat y, float speed, float delay)
    {
        float tx = x == null ? Util.GetX(transform) : x.caculate(Util.GetX(transform));
        float ty = y == null ? Util.GetY(transform) : y.caculate(Util.GetY(transform));
        return Init(name, tx, ty, speed, delay);
    }

    protected override void process()
    {
        if (elapsed < delay)
        {
            return;
        }
        float p = progress(delay, duration);
        Util.SetLocalPosition(transform, startX + (targetX - startX) * p, startY + (targetY - startY) * p);
        if (p >= 1f)
        {
            stop("end");
        }
    }
}
