/*
 * Turns an IEnumerator into a chained command. Execute starts a coroutine on the commander that
 * passes on each value the enumerator yields, and the next command runs only after the enumerator
 * is exhausted.
 */
using System.Collections;
using System.Collections.Generic;

namespace Jalrinor.Commands
{
    /// <summary>
    /// <see cref="CoroutineCommand" />
    /// </summary>
    public class CoroutineCommand : AbsCommand
    {
        /// <summary>
        /// The same enumerator is kept, so once it is exhausted a second Execute goes straight to
        /// the next command.
        /// </summary>
        IEnumerator enumerator;

        public CoroutineCommand(IEnumerator enumerator)
        {
            this.enumerator = enumerator;
        }

        public override void Execute(Commander commander, object obj)
        {
            // The next command runs once the coroutine has finished.
            commander.StartCoroutine(RunThenEnd(commander, obj));
        }

        private IEnumerator RunThenEnd(Commander commander, object obj)
        {
            while (enumerator.MoveNext())
            {
                yield return enumerator.Current;
            }
            OnExecuteEnd(commander, obj);
        }

        public override void OnExecuteEnd(Commander commander, object obj)
        {
            if (nextCommand != null)
            {
                nextCommand.Execute(commander, obj);
            }
        }
    }
}
