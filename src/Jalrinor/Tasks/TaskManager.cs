/*
 * Runs submitted tasks as a chain: each task is linked to its neighbours and starts when the one
 * before it finishes. Every Submit starts its own chain at once.
 */
using Jalrinor.Cs;

namespace Jalrinor.Tasks
{
    public class TaskManager : Singleton<TaskManager>
    {
        public void Submit(params ITask[] tasks)
        {
            for (int i = 1; i < tasks.Length; i++)
            {
                tasks[i - 1].Next = tasks[i];
                tasks[i].Last = tasks[i - 1];
            }
            if (tasks.Length > 0)
            {
                Proccess(tasks[0]);
            }
        }

        private void Proccess(ITask task)
        {
            task.Proccess(null, OnFinish);
        }

        private void OnFinish(ITask task)
        {
            if (task.Next != null)
            {
                Proccess(task.Next);
            }
        }
    }
}
