using Jalrinor.Ai.BehaviorTree.Nodes;
namespace Jalrinor.Ai.BehaviorTree.Evaluaters
{
	/// <summary>
	/// Decides from the input whether a node can run; Node is set when the evaluater is assigned to
	/// a node.
	/// </summary>
	public abstract class AbsEvaluater<TInput>
	{
		private AbsNode<TInput> node;

		public abstract bool Evaluate(TInput input);

		public AbsNode<TInput> Node
		{
			get
			{
				return node;
			}
			set
			{
				node = value;
			}
		}
	}
}
