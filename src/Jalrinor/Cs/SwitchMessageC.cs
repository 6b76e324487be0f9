/*
 * Implements a chained, first-match switch over a message key plus a list of arguments, where each
 * branch builds a coroutine. On captures the key and arguments. Each Case then checks the key with
 * CompareTo, the argument count and each argument's runtime type; the first match runs its factory
 * and stores the IEnumerator in coroutine. The handled flag makes every later Case and Default a
 * no-op, so the order of the chain decides precedence. If nothing runs, coroutine stays null.
 */
using System;
using System.Collections;

namespace Jalrinor.Cs
{
    public class SwitchMessageC<TMessageType> where TMessageType : IComparable
    {
        /// <summary>
        /// Set by the first branch that matches; every later Case and Default checks it and returns
        /// without running.
        /// </summary>
        public bool handled;
        public TMessageType messageType;
        public object[] messages;
        public IEnumerator coroutine;
        public SwitchMessageC(TMessageType messageType, params object[] messages)
        {
            this.messageType = messageType;
            this.messages = messages;
        }
        
        public SwitchMessageC<TMessageType> Case(TMessageType messageType, Func<IEnumerator> func)
        {
            // Calls CompareTo on the stored key, so a null key of a reference type throws
            // NullReferenceException here. A null messages array, as from passing an explicit null
            // to the params argument, never matches a Case.
            if (!this.handled && this.messageType.CompareTo(messageType) == 0 && this.messages != null && this.messages.Length == 0)
            {
                this.handled = true;
                this.coroutine = func();
            }
            return this;
        }
        public SwitchMessageC<TMessageType> Case<T1>(TMessageType messageType, Func<T1, IEnumerator> func)
        {
            // `is T1` is false for a null element, so On(key, (object)null) skips every typed Case
            // and falls to Default. A boxed int matches T1 = int but not T1 = long.
            if (!this.handled && this.messageType.CompareTo(messageType) == 0 && this.messages != null && this.messages.Length == 1 && this.messages[0] is T1)
            {
                this.handled = true;
                this.coroutine = func((T1)this.messages[0]);
            }
            return this;
        }
        public SwitchMessageC<TMessageType> Case<T1, T2>(TMessageType messageType, Func<T1, T2, IEnumerator> func)
        {
            if (!this.handled && this.messageType.CompareTo(messageType) == 0 && this.messages != null && this.messages.Length == 2 && this.messages[0] is T1 && this.messages[1] is T2)
            {
                this.handled = true;
                this.coroutine = func((T1)this.messages[0], (T2)this.messages[1]);
            }
            return this;
        }
        public SwitchMessageC<TMessageType> Case<T1, T2, T3>(TMessageType messageType, Func<T1, T2, T3, IEnumerator> func)
        {
            if (!this.handled && this.messageType.CompareTo(messageType) == 0 && this.messages != null && this.messages.Length == 3 && this.messages[0] is T1 && this.messages[1] is T2 && this.messages[2] is T3)
            {
                this.handled = true;
                this.coroutine = func((T1)this.messages[0], (T2)this.messages[1], (T3)this.messages[2]);
            }
            return this;
        }
        public SwitchMessageC<TMessageType> Case<T1, T2, T3, T4>(TMessageType messageType, Func<T1, T2, T3, T4, IEnumerator> func)
        {
            if (!this.handled && this.messageType.CompareTo(messageType) == 0 && this.messages != null && this.messages.Length == 4 && this.messages[0] is T1 && this.messages[1] is T2 && this.messages[2] is T3 && this.messages[3] is T4)
            {
                this.handled = true;
                this.coroutine = func((T1)this.messages[0], (T2)this.messages[1], (T3)this.messages[2], (T4)this.messages[3]);
            }
            return this;
        }
        public SwitchMessageC<TMessageType> Default(System.Func<IEnumerator> func)
        {
            // Runs only when no earlier branch matched; a Case chained after Default can never
            // run.
            if (!this.handled)
            {
                this.handled = true;
                this.coroutine = func();
            }
            return this;
        }
        /// <summary>
        /// Static on the generic class, so it is reached through a closed type such as
        /// SwitchMessageC&lt;int&gt;.On(...); T0 is inferred from the key and need not match
        /// TMessageType.
        /// </summary>
        public static SwitchMessageC<T0> On<T0>(T0 messageType, params object[] messages) where T0 : IComparable
        {
            return new SwitchMessageC<T0>(messageType, messages);
        }
    }
}
