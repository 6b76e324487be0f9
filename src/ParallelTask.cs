using System;
using Jalrinor.Tasks;

/// <summary>
/// Runs its tasks side by side and finishes when the last of them has finished. Its tasks read
/// values through it from the tasks before it in the chain.
/// </summary>
public class ParallelTask : AbsTask
{
    private ITask[] tasks;

    public ParallelTask(params ITask[] tasks)
    {
        this.tasks = tasks;
    }

    public override void Proccess(Action<ITask> onStart, Action<ITask> onFinish)
    {
        if (onStart != null)
        {
            onStart(this);
        }
        int finishedCount = 0;
        foreach (ITask task in tasks)
        {
            task.Parent = this;
            task.Proccess(null, delegate(ITask finished)
            {
                finishedCount++;
                if (finishedCount == tasks.Length && onFinish != null)
                {
                    onFinish(this);
                }
            });
        }
    }
}
