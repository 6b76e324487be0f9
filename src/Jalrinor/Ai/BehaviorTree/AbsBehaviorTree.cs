using System.Collections;
using UnityEngine;
using Jalrinor.Ai.BehaviorTree.Nodes;
namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// Runs a tree on its GameObject. Each frame the root picks the first node that can run; a node
    /// other than the current one takes over, after the transition of a node left before its tick
    /// ended. When no node is picked the current tick goes on.
    /// </summary>
    public abstract class AbsBehaviorTree<TInput> : MonoBehaviour
    {
        public TInput input;
        public SelectorNode<TInput> rootNode;
        public AbsNode<TInput> currentNode;
        public IEnumerator currentTickCoroutine;
        public IEnumerator currentTransitionCoroutine;
        protected Coroutine tickCoroutine;

        /// <summary>
        /// Subclasses build rootNode and input before calling this.
        /// </summary>
        public virtual void Awake()
        {
            StartCoroutine(UpdateC());
        }

        protected IEnumerator UpdateC()
        {
            while (true)
            {
                AbsNode<TInput> node;
                // The current node picked again restarts only once its tick has ended.
                if (rootNode.EvaluateNode(input, out node) && (node != currentNode || currentTickCoroutine == null))
                {
                    // During a transition the node waiting for it is only replaced.
                    bool transiting = currentTransitionCoroutine != null;
                    if (!transiting && currentTickCoroutine != null)
                    {
                        StopCoroutine(tickCoroutine);
                        currentTransitionCoroutine = currentNode.Transition(input);
                    }
                    currentNode = node;
                    currentTickCoroutine = node.Tick(input);
                    if (!transiting)
                    {
                        tickCoroutine = StartCoroutine(TickC());
                    }
                }
                yield return null;
            }
        }

        protected IEnumerator TickC()
        {
            while (currentTransitionCoroutine != null && currentTransitionCoroutine.MoveNext())
            {
                yield return currentTransitionCoroutine.Current;
            }
            currentTransitionCoroutine = null;
            IEnumerator tick = currentTickCoroutine;
            while (tick != null && tick.MoveNext())
            {
                yield return tick.Current;
            }
            currentTickCoroutine = null;
        }
    }
}
