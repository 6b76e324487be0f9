/*
 * Creates a new node with default settings for a NodeType value. Values the switch does not list
 * produce null.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class NodeFactory
    {

        public static AbsNode<TInput> NewNode<TInput>(NodeType nodeType)   
        {
            switch (nodeType)
            {
                // The zero value of NodeType also produces a SelectorNode.
                case default(NodeType):
                case NodeType.SelectorNode:
                    return new SelectorNode<TInput>();                    
                case NodeType.SequenceNode:
                    return new SequenceNode<TInput>();               
                case NodeType.DecoratorNode:
                    return new DecoratorNode<TInput>();               
                case NodeType.ConditionNode:
                    return new ConditionNode<TInput>();
                case NodeType.ActionNode:
                    return new ActionNode<TInput>();
                default:                    
                    return null;
                     
            }            
        }
    }
}
