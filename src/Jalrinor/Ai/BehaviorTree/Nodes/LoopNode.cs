/*
 * Group node that repeats its single child. It runs LoopCount rounds, or runs forever when
 * LoopCount is LOOP_INFINITE. LoopEvaluater lets the node run while rounds remain and the child
 * evaluates true. LoopTicker ticks the children once per round and counts finished rounds in
 * CurrentLoopCount. The count is reset to 0 when the loop ends or when Transition runs.
 */
using System.Collections;
using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Nodes
{    

    public class LoopEvaluater<TInput> : Evaluaters.AbsEvaluater<TInput>
    {
        public LoopEvaluater()
        {            
        }
        /// <summary>
        /// Returns false when no rounds remain or there is no child. In those cases the child's
        /// evaluator is not consulted.
        /// </summary>
        public override bool Evaluate(TInput input)
        {
            LoopNode<TInput> node = Node as LoopNode<TInput>;
            bool evaluateResult = false;
            if (node.NeedLoop() && node.IsValid(0))
            {
                evaluateResult = node.Children[0].Evaluate(input);
            }
            return evaluateResult;
        }        
    }

    public class LoopTicker<TInput> : Tickers.AbsTicker<TInput>
    {
        public LoopTicker()
        {
        }

        /// <summary>
        /// Example: with LoopCount 3, rounds run at counts 0, 1 and 2. At count 3, 3 &gt;= 3 stops
        /// the loop, and the count is reset so the next Tick starts fresh. If the enumerator is
        /// abandoned early, the count keeps its partial value.
        /// </summary>
        public override IEnumerator Tick(TInput input)
        {
            LoopNode<TInput> node = Node as LoopNode<TInput>;
            // NeedLoop keeps an infinite loop (LOOP_INFINITE) running round after round.
            while (node.NeedLoop())
            {
                // Requires a non-null Children list.
                for (int i = 0; i < node.Children.Count; i++)
                {
                    AbsNode<TInput> child = node.GetChild(i);
                    IEnumerator coroutine = child.Tick(input);
                    while (coroutine.MoveNext())
                    {
                        yield return coroutine.Current;
                    }
                }
                node.CurrentLoopCount++;
            }
            node.CurrentLoopCount = 0;
        }

        /// <summary>
        /// Forwards only to child 0. It then clears the round count, so a later Tick starts again
        /// from round 0.
        /// </summary>
        public override IEnumerator Transition(TInput input)
        {
            LoopNode<TInput> node = Node as LoopNode<TInput>;
            if (node.IsValid(0))
            {
                IEnumerator coroutine = node.GetChild(0).Transition(input);
                while (coroutine.MoveNext())
                {
                    yield return coroutine.Current;
                }
            }
            node.CurrentLoopCount = 0;
        }
    }

    public class LoopNode<TInput> : AbsGroupNode<TInput>
    {
        public const int LOOP_INFINITE = -1;
        protected int currentLoopCount;
        /// <summary>
        /// Defaults to 0. With that value NeedLoop is false from the start, because 0 &gt;= 0, so a
        /// node whose LoopCount is never set does not run.
        /// </summary>
        protected int loopCount;

        public LoopNode()
            : base()
        {
        }

        public LoopNode(params AbsNode<TInput>[] children)
            : base(children)
        {
        }

        public LoopNode(List<AbsNode<TInput>> children)
            : base(children)
        {
        }

        protected override void Init()
        {
            MaxChildCount = 1;
            Evaluater = new LoopEvaluater<TInput>();
            Ticker = new LoopTicker<TInput>();
            // The base constructor stored the children while the limit was still 32. This rejects
            // a list of two or more now that the limit is 1.
            CheckMax();
        }

        public bool IsInfinite()
        {
            return loopCount == LOOP_INFINITE;
        }

        /// <summary>
        /// True when the loop is infinite or when fewer than loopCount rounds have finished.
        /// </summary>
        public bool NeedLoop()
        {
            if (!IsInfinite() && currentLoopCount >=loopCount)
            {
                return false;
            }
            return true;
        }

      

        #region property

        public int CurrentLoopCount
        {
            get
            {
                return currentLoopCount;
            }
            set
            {
                currentLoopCount = value;
            }
        }

        public int LoopCount
        {
            get
            {
                return loopCount;
            }
            set
            {
                loopCount = value;
            }
        }
        #endregion
    }
}
