/*
 * Provides the same first-match type switch as SwitchType, with no key. Each branch returns an
 * IEnumerator, stored in the public coroutine field instead of a value. Matching uses only the
 * argument count and each argument's runtime type. Once handled is set, later branches are
 * skipped.
 */
using System;
using System.Collections;

namespace Jalrinor.Cs
{
    public sealed class SwitchTypeC
    {
        private bool handled;
        private object[] messages;
        /// <summary>
        /// Null when no branch matched.
        /// </summary>
        public IEnumerator coroutine;
        public SwitchTypeC(params object[] messages)
        {
            this.messages = messages;
        }
        
        public SwitchTypeC Case(Func<IEnumerator> func)
        {
            // Matches only an empty argument list, e.g. On() with no values. A null array never
            // matches any Case.
            if (!handled && messages != null && messages.Length == 0)
            {
                handled = true;
                coroutine = func();
            }
            return this;
        }
        public SwitchTypeC Case<T1>(Func<T1, IEnumerator> func)
        {
            // Matching uses `is`, so a derived instance matches a base-typed case, and a null
            // element matches none.
            if (!handled && messages != null && messages.Length == 1 && messages[0] is T1)
            {
                handled = true;
                coroutine = func((T1)messages[0]);
            }
            return this;
        }
        public SwitchTypeC Case<T1, T2>(Func<T1, T2, IEnumerator> func)
        {
            if (!handled && messages != null && messages.Length == 2 && messages[0] is T1 && messages[1] is T2)
            {
                handled = true;
                coroutine = func((T1)messages[0], (T2)messages[1]);
            }
            return this;
        }
        public SwitchTypeC Case<T1, T2, T3>(Func<T1, T2, T3, IEnumerator> func)
        {
            if (!handled && messages != null && messages.Length == 3 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3)
            {
                handled = true;
                coroutine = func((T1)messages[0], (T2)messages[1], (T3)messages[2]);
            }
            return this;
        }
        public SwitchTypeC Case<T1, T2, T3, T4>(Func<T1, T2, T3, T4, IEnumerator> func)
        {
            if (!handled && messages != null && messages.Length == 4 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3 && messages[3] is T4)
            {
                handled = true;
                coroutine = func((T1)messages[0], (T2)messages[1], (T3)messages[2], (T4)messages[3]);
            }
            return this;
        }

        public SwitchTypeC Default<FResult>(System.Func<IEnumerator> func)
        {
            if (!handled)
            {
                handled = true;
                coroutine = func();
            }
            return this;
        }

        public static SwitchTypeC On(params object[] values)
        {
            return new SwitchTypeC(values);
        }
    }
}
