/*
 * MonoBehaviour form of a chained command whose follow-up is a plain AbsCommand; OnExecuteEnd is
 * not virtual here, so subclasses cannot change how it starts.
 */
using UnityEngine;

namespace Jalrinor.Commands
{
    /// <summary>
    /// 基于MonoBehaviour的命令，执行结束后调用下一个命令
    /// </summary>
    public abstract class AbsUpdateCommand : MonoBehaviour
    {
        public AbsCommand nextCommand;
        public abstract void Execute(Commander commander, object obj);
        public void OnExecuteEnd(Commander commander, object obj)
        {
            if (nextCommand != null)
            {
                nextCommand.Execute(commander, obj);
            }
        }
    }

}
