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
        /// A started enumerator cannot be restarted, so this command runs only once.
        /// </summary>
        IEnumerator enumerator;

        public CoroutineCommand(IEnumerator enumerator)
        {
            this.enumerator = enumerator;
        }

        public override void Execute(Commander commander, object obj)
        {
            // Starting the coroutine returns at its first yield, so the next command runs right
            // away.
            commander.StartCoroutine(enumerator);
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
