/*
 * Leaf node that adds nothing to AbsNode. Without an assigned evaluator, it never evaluates true.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class ConditionNode<TInput> : AbsNode<TInput>
    {
        public ConditionNode()
        {
        }
    }
}
