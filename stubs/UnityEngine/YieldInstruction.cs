// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Base of the things a coroutine can yield.
    /// </summary>
    public class YieldInstruction
    {
    }
}
