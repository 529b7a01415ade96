using UnityEngine;

/// <summary>
/// The first screen: ready a short time after it appears, then it moves on to ScreenMain.
/// </summary>
public class ScreenIntro : Screen
{
    private const float READY_TIME = 1.0f;

    private float appearTime;

    public override void onAppear()
    {
        base.onAppear();
        appearTime = Time.time;
    }

    public override bool isReady()
    {
        return Time.time - appearTime >= READY_TIME;
    }

    public override void DoGame()
    {
        if (isReady())
        {
            screenContainer.changeScreen(Screenton<ScreenMain>.Instance, "intro done");
        }
    }
}
