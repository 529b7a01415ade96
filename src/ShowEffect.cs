/// <summary>
/// Hides the object now and shows it once the delay is over.
/// </summary>
public class ShowEffect : JEffect
{
    private float delay;

    public ShowEffect Init(string name, int delayMs)
    {
        effectName = name;
        delay = delayMs / 1000f;
        gameObject.SetActive(false);
        return this;
    }

    protected override void process()
    {
        if (elapsed >= delay)
        {
            gameObject.SetActive(true);
            stop("end");
        }
    }
}
