using System;
namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// Thrown when a tree is built against its rules, such as too many children on a node.
    /// </summary>
    public class BehaviorTreeException : Exception
    {
        public BehaviorTreeException(string message)
            : base(message)
        {
        }
    }
}
