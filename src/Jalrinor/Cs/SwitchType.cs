/*
 * Implements a chained type switch over a list of arguments. A Case matches when the argument
 * count equals the delegate's arity and each argument passes `is` for its type parameter. The
 * first Case or Default that matches sets handled and runs; the rest are skipped, so order decides
 * precedence. Action branches only run side effects. Func branches store their return in result:
 * directly when they return TResult, or through Convert.ChangeType when they return some other
 * FResult. Callers read result after the chain ends.
 */
using System;
using UnityEngine;

namespace Jalrinor.Cs
{
    public sealed class SwitchType<TResult>
    {
        /// <summary>
        /// Once true, every Case and Default returns this without running.
        /// </summary>
        private bool handled;
        private object[] messages;
        /// <summary>
        /// Stays default(TResult), e.g. 0 for int, when nothing matched or only an Action branch
        /// ran.
        /// </summary>
        public TResult result;
        public SwitchType(params object[] messages)
        {
            this.messages = messages;
            result = default(TResult);
        }
        public SwitchType<TResult> Case<T1>(System.Action<T1> action)
        {
            // There is no zero-argument Case, so an empty or null messages array can only reach a
            // Default. A null element fails every `is` test.
            if (!handled && messages != null && messages.Length == 1 && messages[0] is T1)
            {
                handled = true;
                action((T1)messages[0]);
            }
            return this;
        }
        public SwitchType<TResult> Case<T1, T2>(System.Action<T1, T2> action)
        {
            if (!handled && messages != null && messages.Length == 2 && messages[0] is T1 && messages[1] is T2)
            {
                handled = true;
                action((T1)messages[0], (T2)messages[1]);
            }
            return this;
        }
        public SwitchType<TResult> Case<T1, T2, T3>(System.Action<T1, T2, T3> action)
        {
            if (!handled && messages != null && messages.Length == 3 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3)
            {
                handled = true;
                action((T1)messages[0], (T2)messages[1], (T3)messages[2]);
            }
            return this;
        }
        public SwitchType<TResult> Case<T1, T2, T3, T4>(System.Action<T1, T2, T3, T4> action)
        {
            if (!handled && messages != null && messages.Length == 4 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3 && messages[3] is T4)
            {
                handled = true;
                action((T1)messages[0], (T2)messages[1], (T3)messages[2], (T4)messages[3]);
            }
            return this;
        }
        /// <summary>
        /// A one-parameter lambda selects this overload over the others with two type arguments,
        /// because those take two-parameter delegates.
        /// </summary>
        public SwitchType<TResult> Case<T1, FResult>(Func<T1, FResult> func)
        {
            if (!handled && messages != null && messages.Length == 1 && messages[0] is T1)
            {
                handled = true;
                // For example, with TResult int and a func returning the long 5, ChangeType gives
                // the int 5. A returned string "abc" throws FormatException. A null return throws
                // InvalidCastException for a value-type TResult. A value that isn't IConvertible
                // converts only if it is already a TResult.
                result = (TResult)Convert.ChangeType(func((T1)messages[0]), typeof(TResult));
            }
            return this;
        }

        /// <summary>
        /// Used when func already returns TResult, so no conversion takes place.
        /// </summary>
        public SwitchType<TResult> Case<T1>(Func<T1, TResult> func)
        {
            if (!handled && messages != null && messages.Length == 1 && messages[0] is T1)
            {
                handled = true;
                result = func((T1)messages[0]);
            }
            return this;
        }
        public SwitchType<TResult> Case<T1, T2, FResult>(Func<T1, T2, FResult> func)
        {
            if (!handled && messages != null && messages.Length == 2 && messages[0] is T1 && messages[1] is T2)
            {
                handled = true;
                result = (TResult)Convert.ChangeType(func((T1)messages[0], (T2)messages[1]), typeof(TResult));
            }
            return this;
        }
        public SwitchType<TResult> Case<T1, T2>(Func<T1, T2, TResult> func)
        {
            if (!handled && messages != null && messages.Length == 2 && messages[0] is T1 && messages[1] is T2)
            {
                handled = true;
                result = func((T1)messages[0], (T2)messages[1]);
            }
            return this;
        }


        public SwitchType<TResult> Case<T1, T2, T3, FResult>(Func<T1, T2, T3, FResult> func)
        {
            if (!handled && messages != null && messages.Length == 3 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3)
            {
                handled = true;
                result = (TResult)Convert.ChangeType(func((T1)messages[0], (T2)messages[1], (T3)messages[2]), typeof(TResult));
            }
            return this;
        }
        public SwitchType<TResult> Case<T1, T2, T3>(Func<T1, T2, T3, TResult> func)
        {
            if (!handled && messages != null && messages.Length == 3 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3)
            {
                handled = true;
                result = func((T1)messages[0], (T2)messages[1], (T3)messages[2]);
            }
            return this;
        }

        public SwitchType<TResult> Case<T1, T2, T3, T4, FResult>(Func<T1, T2, T3, T4, FResult> func)
        {
            if (!handled && messages != null && messages.Length == 4 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3 && messages[3] is T4)
            {
                handled = true;
                result = (TResult)Convert.ChangeType(func((T1)messages[0], (T2)messages[1], (T3)messages[2], (T4)messages[3]), typeof(TResult));
            }
            return this;
        }
        public SwitchType<TResult> Case<T1, T2, T3, T4>(Func<T1, T2, T3, T4, TResult> func)
        {
            if (!handled && messages != null && messages.Length == 4 && messages[0] is T1 && messages[1] is T2 && messages[2] is T3 && messages[3] is T4)
            {
                handled = true;
                result = func((T1)messages[0], (T2)messages[1], (T3)messages[2], (T4)messages[3]);
            }
            return this;
        }

        public SwitchType<TResult> Default<FResult>(Func<FResult> func)
        {
            if (!handled)
            {
                handled = true;
                // The same ChangeType rules as the FResult cases apply to the default value.
                result = (TResult)Convert.ChangeType(func(), typeof(TResult));
            }
            return this;
        }
        /// <summary>
        /// Marks the switch handled but leaves result at whatever it held, normally
        /// default(TResult).
        /// </summary>
        public SwitchType<TResult> Default(System.Action action)
        {
            if (!handled)
            {
                handled = true;
                action();
            }
            return this;
        }
        public SwitchType<TResult> Default(Func<TResult> func)
        {
            if (!handled)
            {
                handled = true;
                result = func();
            }
            return this;
        }
        /// <summary>
        /// Always yields SwitchType&lt;int&gt;, whatever closed type it is called through; e.g.
        /// SwitchType&lt;string&gt;.On(x) returns a SwitchType&lt;int&gt;.
        /// </summary>
        public static SwitchType<int> On(params object[] values)
        {
            return new SwitchType<int>(values);
        }
        /// <summary>
        /// Lets the caller choose the result type, e.g. SwitchType&lt;object&gt;.On&lt;bool&gt;(a,
        /// b) gives a SwitchType&lt;bool&gt;.
        /// </summary>
        public static SwitchType<T0> On<T0>(params object[] values)
        {
            return new SwitchType<T0>(values);
        }
    }
}
