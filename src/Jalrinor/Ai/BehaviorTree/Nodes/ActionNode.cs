/*
 * Leaf node that does work through its ticker. When a constructor gets no evaluator, it uses
 * EvaluaterTRUE, so the node is always runnable. When it gets no ticker, it uses TickerNONE, which
 * performs one empty step.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;
namespace Jalrinor.Ai.BehaviorTree.Nodes
{    
    public class ActionNode<TInput> :AbsNode<TInput>
    {
        public ActionNode()
            : this(new EvaluaterTRUE<TInput>(), new TickerNONE<TInput>())
        {

        }

        public ActionNode(AbsEvaluater<TInput> evaluater)
            : this(evaluater, new TickerNONE<TInput>())
        {

        }
        public ActionNode(AbsTicker<TInput> ticker)
            : this(new EvaluaterTRUE<TInput>(), ticker)
        {

        }


        /// <summary>
        /// Assigns through the properties, not the fields, so the evaluator and the ticker both get
        /// their Node set to this node.
        /// </summary>
        public ActionNode(AbsEvaluater<TInput> evaluater, AbsTicker<TInput> ticker)
        {
            Evaluater = evaluater;
            Ticker = ticker;
        }
    }
}
