/*
 * Abstract group node that only declares counters for finished and targeted children.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public abstract class ParallelNode<TInput>:AbsGroupNode<TInput>
    {
        protected int finishedChildCount;
        protected int targetFinishedChildCount;

        protected ParallelNode ()
	{

	}
        
    }
}
