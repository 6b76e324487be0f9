/*
 * Base class for every tree node. The evaluator decides whether the node may run. The ticker
 * supplies the node's work as a step-by-step enumerator. Tick and Transition forward those steps
 * to the caller, or yield a single null step when there is no ticker. Parent is set by group
 * nodes. Weight, which defaults to 0.1, is read by RandomSelectorNode to bias its random choice.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;
using System.Collections;
namespace Jalrinor.Ai.BehaviorTree.Nodes
{    
    public abstract class AbsNode<TInput>
    {
        #region protected
        protected AbsEvaluater<TInput> evaluater;
        protected AbsNode<TInput> parent;
        protected AbsTicker<TInput> ticker;
        protected float weight;
        #endregion
        #region basic method
        protected AbsNode()
        {
            weight = 0.1f;

        }

        /// <summary>
        /// A missing evaluator logs and counts as false.
        /// </summary>
        public virtual bool Evaluate(TInput input)
        {
            if (evaluater == null)
            {
                Dev.Log.D("Evaluate null");
                return false;
            }
            return evaluater.Evaluate(input);
        }

        /// <summary>
        /// Leaf version of the search in AbsGroupNode. It reports this node when its evaluator
        /// passes, and null otherwise.
        /// </summary>
        public virtual bool EvaluateNode(TInput input, out AbsNode<TInput> node)
        {
            if (evaluater == null || evaluater.Evaluate(input) == false)
            {
                node = null;
                return false;
            }            
            node = this;
            return true;
        }

        /// <summary>
        /// Hook that AbsGroupNode constructors call once, after the children are set.
        /// </summary>
        protected virtual void Init()
        {

        }

        /// <summary>
        /// Drains the ticker's enumerator and re-yields each value, so the caller sees exactly the
        /// ticker's steps. A new enumerator is created on every call, so each Tick starts the
        /// ticker's work from the beginning.
        /// </summary>
        public virtual IEnumerator Tick(TInput input)
        {

            if (ticker != null)
            {
                IEnumerator coroutine = ticker.Tick(input);
                while (coroutine.MoveNext())
                {
                    yield return coroutine.Current;
                }
            }
            else
            {
                yield return null;
            }
        }

        /// <summary>
        /// Same forwarding as Tick, but for the ticker's Transition steps.
        /// </summary>
        public virtual IEnumerator Transition(TInput input)
        {
            if (ticker != null)
            {
                IEnumerator coroutine = ticker.Transition(input);
                while (coroutine.MoveNext())
                {
                    yield return coroutine.Current;
                }
            }
            else
            {
                yield return null;
            }
        }
        #endregion
        #region property
        public AbsEvaluater<TInput> Evaluater
        {
            get
            {
                return evaluater;
            }
            // Links the evaluator back to this node so it can read node state. Assigning null
            // throws on the Node assignment.
            set
            {
                evaluater = value;
                evaluater.Node = this;
            }
        }
        public AbsNode<TInput> Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
        public AbsTicker<TInput> Ticker
        {
            get
            {
                return ticker;
            }
            // Links the ticker back to this node. Assigning null throws on the Node assignment.
            set
            {
                ticker = value;
                ticker.Node = this;
            }
        }
        public float Weight
        {
            get
            {
                return weight;
            }
            set
            {
                weight = value;
            }
        }
        #endregion
    }
}
