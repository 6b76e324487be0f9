namespace Jalrinor.Commands
{
	/// <summary>
	/// Abs command.
	/// </summary>
	public abstract class AbsResultCommand<T>
	{
        /// <summary>
        /// Runs once and returns its result; there is no chaining.
        /// </summary>
        public abstract T Execute(Commander commander, object obj);
    }

}
