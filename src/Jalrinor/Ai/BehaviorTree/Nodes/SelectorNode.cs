/*
 * Selector that picks the first child whose Evaluate passes. SelectorEvaluater stores that child's
 * index in CurrentSelectNode. SelectorTicker copies the index into LastRunningNode while the child
 * runs, so Transition can reach that child. Evaluate must run before Tick. On a fresh node
 * CurrentSelectNode is INVALID_NODE, and Tick does nothing.
 */
using System.Collections;
using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorEvaluater<TInput> : Evaluaters.AbsEvaluater<TInput>
    {
        public SelectorEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            SelectorNode<TInput> node = Node as SelectorNode<TInput>;
            // The index counts up with each failing child. When every child fails, it ends at
            // ChildrenCount, which is out of range. For example, 3 failing children leave 3, so
            // Tick runs nothing.
            node.CurrentSelectNode = 0;
            for (int i = 0; i < node.ChildrenCount; i++)
            {
                if (node.GetChild(i).Evaluate(input))
                {
                    return true;
                }
                node.CurrentSelectNode++;
            }
            return false;
        }
    }

    public class SelectorTicker<TInput> : Tickers.AbsTicker<TInput>
    {
        public SelectorTicker()
        {
        }

        /// <summary>
        /// Runs the child chosen by the evaluator (CurrentSelectNode), kept in LastRunningNode for
        /// Transition; nothing runs if it is not valid.
        /// </summary>
        public override IEnumerator Tick(TInput input)
        {
            SelectorNode<TInput> node = Node as SelectorNode<TInput>;
            node.LastRunningNode = node.CurrentSelectNode;
            if (!node.IsValid(node.LastRunningNode))
            {
                yield break;
            }
            AbsNode<TInput> child = node.GetChild(node.LastRunningNode);
            IEnumerator coroutine = child.Tick(input);
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
            // Cleared only after the child's steps are exhausted. A finished child is then no
            // longer reachable by Transition.
            node.LastRunningNode = AbsGroupNode<TInput>.INVALID_NODE;
        }

        /// <summary>
        /// Forwards to the running child without clearing LastRunningNode. The next Tick overwrites
        /// it from CurrentSelectNode.
        /// </summary>
        public override IEnumerator Transition(TInput input)
        {
            SelectorNode<TInput> node = Node as SelectorNode<TInput>;
            if (!node.IsValid(node.LastRunningNode))
            {
                node.LastRunningNode = AbsGroupNode<TInput>.INVALID_NODE;
                yield break;
            }
            AbsNode<TInput> child = node.GetChild(node.LastRunningNode);
            IEnumerator coroutine = child.Transition(input);
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
        }
    }

    public class SelectorNode<TInput> : AbsGroupNode<TInput>
    {
        protected int currentSelectNode;
        public SelectorNode() : base()
        {
            // Set after the base constructor has already called Init.
            currentSelectNode = INVALID_NODE;
        }

        public SelectorNode(params AbsNode<TInput>[] children)
            : base(children)
        {
            currentSelectNode = INVALID_NODE;
        }
        public SelectorNode(List<AbsNode<TInput>> children)
            : base(children)
        {
            currentSelectNode = INVALID_NODE;
        }

        protected override void Init()
        {
            Evaluater = new SelectorEvaluater<TInput>();
            Ticker = new SelectorTicker<TInput>();
        }

        //用于监视
        public int CurrentSelectNode
        {
            get
            {
                return currentSelectNode;
            }
            set
            {
                currentSelectNode = value;
            }
        }
    }
}
