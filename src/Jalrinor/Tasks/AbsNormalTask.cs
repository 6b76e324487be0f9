/*
 * A task whose work is done at once: OnProccess runs between the start and finish callbacks,
 * within the Proccess call.
 */
using System;

namespace Jalrinor.Tasks
{
    public abstract class AbsNormalTask : AbsTask
    {
        public abstract void OnProccess();

        public override void Proccess(Action<ITask> onStart, Action<ITask> onFinish)
        {
            if (onStart != null)
            {
                onStart(this);
            }
            OnProccess();
            if (onFinish != null)
            {
                onFinish(this);
            }
        }
    }
}
