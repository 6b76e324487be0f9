using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Evaluaters
{
	/// <summary>
	/// Base for evaluaters that combine a list of evaluaters.
	/// </summary>
	public abstract class EvaluaterList<TInput>:AbsEvaluater<TInput>
	{
		protected List<AbsEvaluater<TInput>> evaluaters;

		public EvaluaterList(List<AbsEvaluater<TInput>> evaluaters)
		{
			this.evaluaters = evaluaters;
		}

		public EvaluaterList(params AbsEvaluater<TInput>[] evaluaters)
		{
			this.evaluaters = new List<AbsEvaluater<TInput>>(evaluaters);
		}
	}
}
