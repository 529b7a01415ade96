using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the effects: a component on the object it animates, advanced once a frame by
/// EffectManager.ProcessEffects. stop ends it, takes it off the manager and tells the listener.
/// Each effect sets itself up in its own Init, which returns the effect for chaining.
/// </summary>
public abstract class JEffect : MonoBehaviour
{
    // Blink and frame timings count frames of the 30 fps loop.
    protected const float TICK = 1f / 30f;

    protected string effectName;
    protected float elapsed;                // seconds since Init
    private JEffectListener listener;
    private bool stopped;
    private Graphic[] graphics;             // colours kept by setAlpha
    private Color[] colors;

    public string getName()
    {
        return effectName;
    }

    public bool hasName(string name)
    {
        return effectName != null && effectName.Equals(name);
    }

    public JEffect withListener(JEffectListener listener)
    {
        this.listener = listener;
        return this;
    }

    /// <summary>
    /// Ends the effect: colours changed by setAlpha are put back, it leaves EffectManager and its
    /// object, then the listener hears of it.
    /// </summary>
    public void stop(string command)
    {
        if (stopped)
        {
            return;
        }
        stopped = true;
        if (graphics != null)
        {
            setAlpha(1f);
        }
        Singleton<EffectManager>.Instance.remove(this);
        Destroy(this);
        if (listener != null)
        {
            listener.onEffectStop(this, command);
        }
    }

    /// <summary>
    /// One frame of the effect (called by EffectManager).
    /// </summary>
    internal void advance(float deltaTime)
    {
        if (stopped)
        {
            return;
        }
        elapsed += deltaTime;
        process();
    }

    protected abstract void process();

    /// <summary>
    /// Share (0..1) of duration passed once delay is over (both in seconds).
    /// </summary>
    protected float progress(float delay, float duration)
    {
        if (elapsed < delay)
        {
            return 0f;
        }
        if (duration <= 0f)
        {
            return 1f;
        }
        return Mathf.Min(1f, (elapsed - delay) / duration);
    }

    /// <summary>
    /// Sets every graphic of the object to factor times the alpha it had on the first call. Hidden
    /// ones count too: a delayed object is still hidden when its effect starts.
    /// </summary>
    protected void setAlpha(float factor)
    {
        if (graphics == null)
        {
            graphics = GetComponentsInChildren<Graphic>(true);
            colors = new Color[graphics.Length];
            for (int i = 0; i < graphics.Length; i++)
            {
                colors[i] = graphics[i].color;
            }
        }
        for (int i = 0; i < graphics.Length; i++)
        {
            if (graphics[i] != null)
            {
                graphics[i].color = new Color(colors[i].r, colors[i].g, colors[i].b, colors[i].a * factor);
            }
        }
    }
}
