/*
 * Tasks link to a parent and to neighbours, keep typed values by string key, and run with start
 * and finish callbacks.
 */
using System;

namespace Jalrinor.Tasks
{
    public interface ITask
    {
        ITask Parent { get; set; }

        ITask Last { get; set; }

        ITask Next { get; set; }

        void Set<T>(string key, T value);

        T Get<T>(string key);

        void Proccess(Action<ITask> onStart, Action<ITask> onFinish);
    }

    public interface ITaskHandler
    {
        bool Handle(ITask task);
    }
}
