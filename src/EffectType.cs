/// <summary>
/// Closed set of effect kinds a tag can carry. The name is what the script and the effect
/// objects use.
/// </summary>
public class EffectType
{
    /// <summary>
    /// The constructor is private, so these static fields are the only instances and kinds can be
    /// compared by reference; each carries the lower-case string used for it.
    /// </summary>
    public static readonly EffectType SHOW_SLIDING = new EffectType("show_sliding");

    public static readonly EffectType BLINK = new EffectType("blink");

    public static readonly EffectType SHUTTLE = new EffectType("shuttle");

    public static readonly EffectType MOVE_FROM = new EffectType("move_from");

    public static readonly EffectType FLOATING = new EffectType("floating");

    public static readonly EffectType BUTTON = new EffectType("button");

    public static readonly EffectType BUTTON_LEFT = new EffectType("button_left");

    public static readonly EffectType BUTTON_RIGHT = new EffectType("button_right");

    public static readonly EffectType FRAME_ANI = new EffectType("frame_ani");

    public static readonly EffectType ZOOM_MOVE_FROM = new EffectType("zoom_move_from");

    public static readonly EffectType BULDING = new EffectType("bulding");

    public static readonly EffectType ZOOM_AUDIO = new EffectType("zoom_audio");

    public static readonly EffectType QUIZ_ITEM = new EffectType("quiz_item");

    private string name;

    /// <summary>
    /// Private so no kind can be made outside this list; a new kind needs a new static field here.
    /// </summary>
    private EffectType(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// Returns the string given at construction, e.g. "zoom_move_from" for ZOOM_MOVE_FROM.
    /// </summary>
    public string getName()
    {
        return name;
    }
}
