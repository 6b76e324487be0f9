/*
 * Runs its children one after another. LastRunningNode is the resume position, and INVALID_NODE
 * means start at child 0. SequenceEvaluater checks only the child at that position, not the rest.
 * SequenceTicker ticks from that position to the end, advancing after each child, and then resets
 * the position. Transition forwards to the child at the current position.
 */
using System.Collections;
using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SequenceEvaluater<TInput> : Evaluaters.AbsEvaluater<TInput>
    {
        public SequenceEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            SequenceNode<TInput> node = Node as SequenceNode<TInput>;
            int runningNode;
            if (node.LastRunningNode == AbsGroupNode<TInput>.INVALID_NODE)
            {
                runningNode = 0;
            }
            else
            {
                runningNode = node.LastRunningNode;
            }
            // A sequence with no children, or with a stale out-of-range position, is not runnable.
            if (node.IsValid(runningNode) == false)
            {
                return false;
            }
            return node.GetChild(runningNode).Evaluate(input);
        }
    }

    public class SequenceTicker<TInput> : Tickers.AbsTicker<TInput>
    {
        public SequenceTicker()
        {
        }

        public override IEnumerator Tick(TInput input)
        {
            SequenceNode<TInput> node = Node as SequenceNode<TInput>;
            if (node.LastRunningNode == AbsGroupNode<TInput>.INVALID_NODE)
            {
                node.LastRunningNode = 0;
            }
            // Example: with 3 children, positions 0, 1 and 2 run, and 3 ends the loop. If the
            // enumerator is abandoned mid-way, the position stays put. The next Evaluate and Tick
            // then resume at that child, restarting it with a fresh child.Tick. Children must be
            // non-null here.
            while (node.LastRunningNode < node.Children.Count)
            {
                AbsNode<TInput> child = node.GetChild(node.LastRunningNode);
                IEnumerator coroutine = child.Tick(input);
                while (coroutine.MoveNext())
                {
                    yield return coroutine.Current;
                }
                node.LastRunningNode++;
            }
            node.LastRunningNode = AbsGroupNode<TInput>.INVALID_NODE;
        }

        /// <summary>
        /// Leaves a valid position unchanged. A later Tick restarts the interrupted child and
        /// continues from there.
        /// </summary>
        public override IEnumerator Transition(TInput input)
        {
            SequenceNode<TInput> node = Node as SequenceNode<TInput>;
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

    public class SequenceNode<TInput> : AbsGroupNode<TInput>
    {
        public SequenceNode() : base()
        {            
        }

        public SequenceNode(params AbsNode<TInput>[] children)
            : base(children)
        {            
        }

        public SequenceNode(List<AbsNode<TInput>> children)
            : base(children)
        {            
        }

        protected override void Init()
        {
            Evaluater = new SequenceEvaluater<TInput>();
            Ticker = new SequenceTicker<TInput>();
        }
    }
}
