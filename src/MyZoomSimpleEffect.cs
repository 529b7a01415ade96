/// <summary>
/// Zooms the object in 0.2 seconds from its scale to targetScale (x; y keeps its ratio to x).
/// </summary>
public class MyZoomSimpleEffect : JEffect
{
    private const float SECONDS = 0.2f;

    private float startX;
    private float startY;
    private float targetScale;
    private bool zoomIn;

    public MyZoomSimpleEffect Init(string name, float targetScale, bool zoomIn)
    {
        effectName = name;
        startX = transform.localScale.x;
        startY = transform.localScale.y;
        this.targetScale = targetScale;
        this.zoomIn = zoomIn;
        return this;
    }

    public bool isZoomIn()
    {
        return zoomIn;
    }

    protected override void process()
    {
        float p = progress(0f, SECONDS);
        float x = startX + (targetScale - startX) * p;
        Util.SetScaleXY(transform, x, startX != 0f ? startY * x / startX : x);
        if (p >= 1f)
        {
            stop("end");
        }
    }
}
