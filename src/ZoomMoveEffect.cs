/// <summary>
/// Moves and scales the object from where and how it stands to (x, y) and (scaleX, scaleY) in
/// 1/speed seconds.
/// </summary>
public class ZoomMoveEffect : JEffect
{
    /// <summary>
    /// Start values are read once in Init, in the page frame (y down, through Util.GetY). Moving
    /// the object before Init, or between Init and the first frame, changes where the tween begins.
    /// </summary>
    private float startX;
    private float startY;
    private float startScaleX;
    private float startScaleY;
    private float targetX;
    private float targetY;
    private float targetScaleX;
    private float targetScaleY;
    private float duration;

    public ZoomMoveEffect Init(string name, float x, float y, float scaleX, float scaleY, int speed)
    {
        effectName = name;
        startX = Util.GetX(transform);
        startY = Util.GetY(transform);
        startScaleX = transform.localScale.x;
        startScaleY = transform.localScale.y;
        targetX = x;
        targetY = y;
        targetScaleX = scaleX;
        targetScaleY = scaleY;
        // Speed is moves per second. For example, speed 4 gives a 0.25 s tween, and speed 0 or
        // less gives a duration of 0.
        duration = speed > 0 ? 1f / speed : 0f;
        return this;
    }

    protected override void process()
    {
        float p = progress(0f, duration);
        // This is a linear blend, start + (target - start) * p. For example, a start x of 100, a
        // target of 300 and p = 0.5 place x at 200; y and both scales follow the same p.
        Util.SetLocalPosition(transform, startX + (targetX - startX) * p, startY + (targetY - startY) * p);
        Util.SetScaleXY(transform, startScaleX + (targetScaleX - startScaleX) * p, startScaleY + (targetScaleY - startScaleY) * p);
        // The effect ends on the frame where p reaches 1.
        if (p >= 1f)
        {
            stop("end");
        }
    }
}
