/*
 * Base of all tasks: links to a parent and to its neighbours in a chain, and keeps values by key.
 * A value a task does not hold is looked up in the tasks before it, then in its parent, so a task
 * reads what earlier tasks of its chain have set.
 */
using System;
using System.Collections.Generic;

namespace Jalrinor.Tasks
{
    public abstract class AbsTask : ITask
    {
        protected ITask last;
        protected ITask next;
        protected ITask parent;

        private Dictionary<string, object> values = new Dictionary<string, object>();

        public abstract void Proccess(Action<ITask> onStart, Action<ITask> onFinish);

        public void Set<T>(string key, T value)
        {
            values[key] = value;
        }

        /// <summary>
        /// A key set nowhere in the chain gives default(T).
        /// </summary>
        public T Get<T>(string key)
        {
            object value;
            if (values.TryGetValue(key, out value))
            {
                return (T)value;
            }
            if (last != null)
            {
                return last.Get<T>(key);
            }
            if (parent != null)
            {
                return parent.Get<T>(key);
            }
            return default(T);
        }

        public virtual ITask Last
        {
            get
            {
                return last;
            }
            set
            {
                last = value;
            }
        }

        public virtual ITask Next
        {
            get
            {
                return next;
            }
            set
            {
                next = value;
            }
        }

        public virtual ITask Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
    }
}
