/*
 * Base of the singleton scripts whose work waits on BgTimer items. Awake and Start are open to
 * them: they register for the timer events and pick up the items saved before a restart.
 */
using Jalrinor.Cs;

namespace Jalrinor.Times
{
    public abstract class AbsBgTimerTask<T> : SingletonScript<T> where T : AbsBgTimerTask<T>
    {
        public virtual void Start()
        {
        }
    }
}
