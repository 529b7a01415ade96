// Part of the Unity engine stand-in.

namespace UnityEngine
{
    /// <summary>
    /// Yielded by a coroutine: resumes once that many seconds of Time have passed.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
