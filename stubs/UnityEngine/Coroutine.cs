// Part of the Unity engine stand-in.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A running coroutine. Yielding null waits a frame; WaitForSeconds waits that much Time; a
    /// CustomYieldInstruction (WaitUntil, WaitWhile) waits while keepWaiting.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private object waitingFor;
        private double resumeTime;
        private int lastStepFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Called once a frame by the host: steps on if what it waits for is over.</summary>
        internal void advance()
        {
            if (done)
            {
                return;
            }
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                // the engine stops the coroutines of a deactivated object for good
                done = true;
                return;
            }
            bool ready;
            try
            {
                ready = lastStepFrame != Time.frameCount && isReady();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
                return;
            }
            if (ready)
            {
                step();
            }
        }

        private bool isReady()
        {
            switch (waitingFor)
            {
                case WaitForSeconds _:
                    return Time.timeAsDouble >= resumeTime;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                default:
                    return true;
            }
        }

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void step()
        {
            lastStepFrame = Time.frameCount;
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
                return;
            }
            waitingFor = routine.Current;
            if (waitingFor is WaitForSeconds w)
            {
                resumeTime = Time.timeAsDouble + w.seconds;
            }
        }
    }
}
