/*
 * A state whose phases are coroutines, run one after another by its CrFSMMachine. A change runs
 * Exit of the state left and then Enter of the state reached; an interruption runs Pause of the
 * current state, Enter and Exit of the interrupting one, then Continue of the paused state.
 */
using System.Collections;

namespace Jalrinor.FSM
{
    public abstract class CrFSMState<TTarget,TEnum> : FSMState<TTarget,TEnum> where TEnum : struct,System.IComparable,System.IFormattable,System.IConvertible
    {
        protected CrFSMMachine<TTarget,TEnum> machine;

        protected CrFSMState(TTarget target, TEnum enumValue, CrFSMMachine<TTarget,TEnum> machine)
            : base(target, enumValue)
        {
            this.machine = machine;
        }

        protected abstract IEnumerator Enter();

        protected abstract IEnumerator Exit();

        protected abstract IEnumerator Pause();

        protected abstract IEnumerator Continue();

        /// <summary>
        /// The machine's current state becomes next between this Exit and next's Enter.
        /// </summary>
        internal IEnumerator ChangeTo(CrFSMState<TTarget,TEnum> next)
        {
            yield return Exit();
            machine.Current = next;
            yield return next.Enter();
        }

        /// <summary>
        /// The interrupting state is current from its Enter to its Exit; then this state is current
        /// again and continues.
        /// </summary>
        internal IEnumerator InterruptBy(CrFSMState<TTarget,TEnum> interrupting)
        {
            yield return Pause();
            machine.Current = interrupting;
            yield return interrupting.Enter();
            yield return interrupting.Exit();
            machine.Current = this;
            yield return Continue();
        }
    }
}
