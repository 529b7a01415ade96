/// <summary>
/// Slides the object in from the right edge of the screen to its resting place (x, y), starting
/// when the object is shown.
/// </summary>
public class ShowSlidingEffect : JEffect
{
    private const float SECONDS = 0.5f;

    private float x;
    private float y;

    public ShowSlidingEffect Init(float x, float y)
    {
        effectName = EffectType.SHOW_SLIDING.getName();
        this.x = x;
        this.y = y;
        return this;
    }

    protected override void process()
    {
        if (!gameObject.activeSelf)
        {
            // a delayed text slides in once it appears
            elapsed = 0f;
            return;
        }
        float p = progress(0f, SECONDS);
        Util.SetLocalPosition(transform, x + (1f - p) * AppConfig.getScreenWidth(), y);
        if (p >= 1f)
        {
            stop("end");
        }
    }
}
