/// <summary>
/// Blinks the object over and over: fades it out, keeps it out, fades it in (timings in frames of
/// the 30 fps loop), through the colours of its graphics.
/// </summary>
public class BlinkEffect : JEffect
{
    private float fadeOut;
    private float sustain;
    private float fadeIn;

    public BlinkEffect Init(string name, int fadeOutTime, int sustainTime, int fadeInTime)
    {
        effectName = name;
        fadeOut = fadeOutTime * TICK;
        sustain = sustainTime * TICK;
        fadeIn = fadeInTime * TICK;
        return this;
    }

    protected override void process()
    {
        float cycle = fadeOut + sustain + fadeIn;
        if (cycle <= 0f)
        {
            return;
        }
        float t = elapsed % cycle;
        if (t < fadeOut)
        {
            setAlpha(1f - t / fadeOut);
        }
        else if (t < fadeOut + sustain)
        {
            setAlpha(0f);
        }
        else
        {
            setAlpha((t - fadeOut - sustain) / fadeIn);
        }
    }
}
