// Stand-in for the engine's coroutine types (the engine is not rebuilt): a coroutine is a stack of
// IEnumerators stepped by the frame loop; it waits on null (next frame), WaitForSeconds (scaled
// time), WaitForEndOfFrame, another Coroutine, a nested IEnumerator or an AsyncOperation/WWW.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float wakeTime;
        int yieldFrame;
        internal bool endOfFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Whether the thing the coroutine yielded on lets it go on in this frame's pass.</summary>
        internal bool Ready()
        {
            if (done || endOfFrame || yieldFrame >= Time.frameCount) return false;
            switch (waitingOn)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= wakeTime;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                case WWW www: return www.isDone;
                default: return true;
            }
        }

        /// <summary>Runs the coroutine up to its next yield; an exception is logged and ends it.</summary>
        internal void Step()
        {
            endOfFrame = false;
            waitingOn = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                yieldFrame = Time.frameCount;
                waitingOn = current;
                if (current is WaitForSeconds w) wakeTime = Time.time + w.seconds;
                else if (current is WaitForEndOfFrame) endOfFrame = true;
                return;
            }
        }
    }
}
