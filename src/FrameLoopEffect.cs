using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the frames of the Image's sprite sheet (its current motion) loopCnt times: frameSpeed
/// frames per frame of the 30 fps loop, resting wait frames on frame 0 before each round; ends on
/// frame 0.
/// </summary>
public class FrameLoopEffect : JEffect
{
    private float frameSpeed;
    private int loopCnt;
    private int wait;

    public FrameLoopEffect Init(string name, float frameSpeed, int loopCnt, int wait)
    {
        effectName = name;
        this.frameSpeed = frameSpeed;
        this.loopCnt = loopCnt;
        this.wait = wait;
        return this;
    }

    protected override void process()
    {
        Image image = GetComponent<Image>();
        float ticks = elapsed / TICK;
        float round = wait + SpriteManager.FRAME_COUNT / frameSpeed;
        int loop = (int)(ticks / round);
        if (loop >= loopCnt)
        {
            Singleton<SpriteManager>.Instance.SetFrame(image, 0, true);
            stop("end");
            return;
        }
        float t = ticks - loop * round - wait;
        int frame = t < 0f ? 0 : Mathf.Min(SpriteManager.FRAME_COUNT - 1, (int)(t * frameSpeed));
        Singleton<SpriteManager>.Instance.SetFrame(image, frame, true);
    }
}
