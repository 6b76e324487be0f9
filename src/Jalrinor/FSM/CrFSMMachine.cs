/*
 * Coroutine state machine. ChangeState queues changes and MainLoop, run as a coroutine, carries
 * them out one at a time, each to its end before the next begins. InterruptState puts an
 * interruption ahead of the queued changes; it starts when the running transition has ended.
 * While nothing is to be done, MainLoop calls Update of the current state once a frame.
 */
using System.Collections;
using System.Collections.Generic;

namespace Jalrinor.FSM
{
    public class CrFSMMachine<TTarget,TEnum> where TEnum : struct,System.IComparable,System.IFormattable,System.IConvertible
    {
        protected TTarget target;

        /// <summary>
        /// The states the machine can reach, found by their enum value.
        /// </summary>
        protected List<CrFSMState<TTarget,TEnum>> states;

        private Queue<TEnum> changes;

        private Queue<TEnum> interrupts;

        private bool changing;

        public CrFSMState<TTarget,TEnum> Current { get; protected internal set; }

        public CrFSMMachine()
        {
            Init();
        }

        /// <summary>
        /// Subclasses add their states and set Current after calling this.
        /// </summary>
        protected virtual void Init()
        {
            states = new List<CrFSMState<TTarget,TEnum>>();
            changes = new Queue<TEnum>();
            interrupts = new Queue<TEnum>();
        }

        public void ChangeState(params TEnum[] enumValues)
        {
            foreach (TEnum enumValue in enumValues)
            {
                changes.Enqueue(enumValue);
            }
        }

        public void InterruptState(TEnum enumValue)
        {
            interrupts.Enqueue(enumValue);
        }

        /// <summary>
        /// True when no transition is running or waiting, so a change would start at once.
        /// </summary>
        public bool CanChange()
        {
            return !changing && changes.Count == 0 && interrupts.Count == 0;
        }

        public IEnumerator MainLoop()
        {
            while (true)
            {
                if (interrupts.Count > 0)
                {
                    changing = true;
                    yield return Current.InterruptBy(GetState(interrupts.Dequeue()));
                    changing = false;
                }
                else if (changes.Count > 0)
                {
                    changing = true;
                    yield return Current.ChangeTo(GetState(changes.Dequeue()));
                    changing = false;
                }
                else
                {
                    Current.Update();
                    yield return null;
                }
            }
        }

        private CrFSMState<TTarget,TEnum> GetState(TEnum enumValue)
        {
            return states.Find(state => EqualityComparer<TEnum>.Default.Equals(state.enumValue, enumValue));
        }
    }
}
