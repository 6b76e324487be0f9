/*
 * Group node limited to a single child. Its evaluator simply returns the child's Evaluate result.
 * No ticker is installed here, so Tick yields one null step unless a ticker is assigned later.
 */
using System.Collections.Generic;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class DecoratorEvaluater<TInput>:Evaluaters.AbsEvaluater<TInput>
    {
        public DecoratorEvaluater()
        {

        }
        public override bool Evaluate(TInput input)
        {            
            // Needs at least one child. With an empty list, Children[0] throws.
            return (Node as AbsGroupNode<TInput>).Children[0].Evaluate(input);
        }
    }

    public class DecoratorNode<TInput> : AbsGroupNode<TInput>
    {
        public DecoratorNode()
        {
        }

        public DecoratorNode(params  AbsNode<TInput>[] childs)
            : base(childs)
        {
        }

        public DecoratorNode(List<AbsNode<TInput>> childs)
            : base(childs)
        {
        }

        /// <summary>
        /// Runs inside the base constructor, after any constructor-supplied children have been
        /// stored.
        /// </summary>
        protected override void Init()
        {
            MaxChildCount = 1;
            Evaluater = new DecoratorEvaluater<TInput>();
        }        
    }
}
