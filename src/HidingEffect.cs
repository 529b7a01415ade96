/// <summary>
/// Once the delay is over, fades the object out over speed milliseconds and hides it (its colours
/// are put back, so showing it again shows it as it was).
/// </summary>
public class HidingEffect : JEffect
{
    private float delay;
    private float fadeTime;

    public HidingEffect Init(string name, int delayMs, double speed)
    {
        effectName = name;
        delay = delayMs / 1000f;
        fadeTime = (float)speed / 1000f;
        return this;
    }

    protected override void process()
    {
        if (elapsed < delay)
        {
            return;
        }
        float p = progress(delay, fadeTime);
        if (p < 1f)
        {
            setAlpha(1f - p);
            return;
        }
        gameObject.SetActive(false);
        stop("end");
    }
}
