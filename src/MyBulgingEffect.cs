/*
 * Swells the object once along a half sine over 0.3 seconds from the scale saved in Init, then
 * stops at that scale.
 */
using UnityEngine;

/// <summary>
/// A click bulge: the object swells to 120% and back in 0.3 seconds.
/// </summary>
public class MyBulgingEffect : JEffect
{
    private const float SECONDS = 0.3f;
    private const float SWELL = 0.2f;

    private Vector3 scale;

    public MyBulgingEffect Init(string name)
    {
        effectName = name;
        scale = transform.localScale;
        return this;
    }

    protected override void process()
    {
        float p = progress(0f, SECONDS);
        float f = 1f + SWELL * Mathf.Sin(Mathf.PI * p);
        // Peaks at 1.2 when p is 0.5; set to exactly 1 at the end so the float error of sin(pi)
        // stays off the final scale.
        if (p >= 1f)
        {
            f = 1f;
        }
        Util.SetScaleXY(transform, scale.x * f, scale.y * f);
        if (p >= 1f)
        {
            stop("end");
        }
    }
}
