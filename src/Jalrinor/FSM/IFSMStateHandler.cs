/*
 * Coroutine hooks that a state machine calls around a transition. Enter hooks receive the state
 * being left and exit hooks the state being entered, each in pre, on and post stages. The
 * constraint admits only value types implementing IComparable, IFormattable and IConvertible,
 * which enums do.
 */
using System.Collections;

namespace Jalrinor.FSM
{
    public interface IFSMStateHandler<TTarget,TEnum> where TEnum : struct,System.IComparable,System.IFormattable,System.IConvertible
    {
        IEnumerator PostEnter(TEnum enumValue, FSMState<TTarget,TEnum> previous, params object[] messageParams);

        IEnumerator PostExit(TEnum enumValue, FSMState<TTarget,TEnum> next, params object[] messageParams);

        IEnumerator PreEnter(TEnum enumValue, FSMState<TTarget,TEnum> previous, params object[] messageParams);

        IEnumerator PreExit(TEnum enumValue, FSMState<TTarget,TEnum> next, params object[] messageParams);

        IEnumerator OnEnter(TEnum enumValue, FSMState<TTarget,TEnum> previous, params object[] messageParams);

        IEnumerator OnExit( TEnum enumValue, FSMState<TTarget,TEnum> next, params object[] messageParams);
    }
}
