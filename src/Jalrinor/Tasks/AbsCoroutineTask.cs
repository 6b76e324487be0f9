/*
 * A task whose work is a coroutine, run on the Handler singleton; it finishes when the coroutine
 * ends, so the next task of its chain waits for it.
 */
using System;
using System.Collections;

namespace Jalrinor.Tasks
{
    public abstract class AbsCoroutineTask : AbsTask
    {
        public abstract IEnumerator OnProccess();

        public override void Proccess(Action<ITask> onStart, Action<ITask> onFinish)
        {
            Handler.Instance.StartCoroutine(ProccessC(onStart, onFinish));
        }

        private IEnumerator ProccessC(Action<ITask> onStart, Action<ITask> onFinish)
        {
            if (onStart != null)
            {
                onStart(this);
            }
            // Every yielded value is passed on, so waits such as WaitForSeconds are honoured.
            IEnumerator coroutine = OnProccess();
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
            if (onFinish != null)
            {
                onFinish(this);
            }
        }
    }
}
