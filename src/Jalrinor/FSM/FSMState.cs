/*
 * One state of a state machine: the target it works on and the enum value that names it. A machine
 * passes messages to the current state with SetMessage and calls its Update on frames with no
 * transition running.
 */
namespace Jalrinor.FSM
{
    public abstract class FSMState<TTarget,TEnum> where TEnum : struct,System.IComparable,System.IFormattable,System.IConvertible
    {
        public TTarget target;

        public TEnum enumValue;

        protected FSMState(TTarget target, TEnum enumValue)
        {
            this.target = target;
            this.enumValue = enumValue;
        }

        public abstract void SetMessage(params object[] messageParams);

        public abstract void Update();
    }
}
