// Part of the Unity engine stand-in.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Yielded by a coroutine: resumes on the first frame the predicate is false.
    /// </summary>
    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }
}
