/*
 * Behavior-tree node kinds, numbered in steps of 100 from RootNode = 0.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public enum NodeType
    {
        RootNode = 0,
        SelectorNode = 100,
        SequenceNode = 200,
        ParallelNode = 300,
        DecoratorNode = 400,
        ConditionNode = 500,
        ActionNode = 600,
    }
}
