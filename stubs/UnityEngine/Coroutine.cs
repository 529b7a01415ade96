// Part of the Unity engine stand-in.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A running coroutine. Yielding null waits a frame; WaitForSeconds waits that much Time; a
    /// CustomYieldInstruction (WaitUntil, WaitWhile) waits while keepWaiting; a Coroutine waits for it to end;
    /// an IEnumerator runs nested at once and the caller resumes when it ends.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private double resumeTime;
        private int lastStepFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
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
                case Coroutine other:
                    return other.done;
                default:
                    return true;
            }
        }

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void step()
        {
            lastStepFrame = Time.frameCount;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        done = true;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = y;
                if (y is WaitForSeconds w)
                {
                    resumeTime = Time.timeAsDouble + w.seconds;
                }
                return;
            }
        }
    }
}
