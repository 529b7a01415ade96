// Part of the Unity engine stand-in.

namespace UnityEngine.UI
{
    /// <summary>
    /// The sprites a Selectable swaps in.
    /// </summary>
    public struct SpriteState
    {
        public Sprite pressedSprite { get; set; }
    }
}
