// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Yielded by a coroutine: it waits, checked once a frame, while keepWaiting is true.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
