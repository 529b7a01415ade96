/// <summary>
/// Stops (telling its listener) once the given milliseconds are over.
/// </summary>
public class TimerEffect : JEffect
{
    private float seconds;

    public TimerEffect Init(string name, int millis)
    {
        effectName = name;
        seconds = millis / 1000f;
        return this;
    }

    protected override void process()
    {
        if (elapsed >= seconds)
        {
            stop("end");
        }
    }
}
