/*
 * Base for chained commands: subclasses implement Execute, and OnExecuteEnd runs nextCommand, if
 * set, with the same commander and object.
 */
namespace Jalrinor.Commands
{
	/// <summary>
	/// Abs command.
	/// </summary>
	public abstract class AbsCommand
	{
        public AbsCommand nextCommand;
        public abstract void Execute(Commander commander, object obj);
        public virtual void OnExecuteEnd(Commander commander, object obj)
        {
            if(nextCommand != null)
            {
                nextCommand.Execute(commander, obj);
            }
        }
    }

}
