/*
 * Selector that picks one child at random, with probability proportional to each child's Weight.
 * RandomSelectorEvaluater draws an index through RandomNode and stores it in CurrentSelectNode. It
 * then evaluates only that child. The inherited SelectorTicker later ticks the stored child. Each
 * Evaluate call draws again.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class RandomSelectorEvaluater<TInput> : Evaluaters.AbsEvaluater<TInput>
    {
        public RandomSelectorEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            RandomSelectorNode<TInput> node = Node as RandomSelectorNode<TInput>;
            node.CurrentSelectNode = node.RandomNode();
            // With no children, RandomNode returns -1, so this indexing throws.
            return node.Children[node.CurrentSelectNode].Evaluate(input);
        }
    }
    public class RandomSelectorNode<TInput> : SelectorNode<TInput>
    {
        public RandomSelectorNode()
            : base()
        {
        }

        public RandomSelectorNode(params AbsNode<TInput>[] children)
            : base(children)
        {
        }
        public RandomSelectorNode(List<AbsNode<TInput>> children)
            : base(children)
        {
        }

        /// <summary>
        /// Replaces SelectorNode.Init without calling it, so SelectorEvaluater is never installed.
        /// </summary>
        protected override void Init()
        {
            Evaluater = new RandomSelectorEvaluater<TInput>();
            Ticker = new SelectorTicker<TInput>();
        }

        /// <summary>
        /// weightMap holds cumulative upper bounds. This returns the first bound strictly greater
        /// than randomWeight. It returns -1 for an empty map.
        /// </summary>
        protected int MapWeight(float randomWeight, float[] weightMap)
        {
            for (int i = 0; i < weightMap.Length; i++)
            {
                if (weightMap[i] > randomWeight)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Example: weights 0.1, 0.3 and 0.1 give the map [0.1, 0.4, 0.5] and a sum of 0.5. A draw
        /// of 0.25 selects index 1. A zero-weight child repeats the previous bound and is never
        /// chosen.
        /// </summary>
        public int RandomNode()
        {
            int index = 0;
            float weightSum = 0;
            float[] weightMap = new float[ChildrenCount];
            for (var i = 0; i < ChildrenCount; i++)
            {
                AbsNode<TInput> node = this.GetChild(i);
                weightSum += node.Weight;
                weightMap[index] = node.Weight;
                if (index > 0)
                {
                    weightMap[index] += weightMap[index - 1];
                }
                index++;
            }
            //reset index because it was used for map filling
            index = 0;
            // The float overload of Random.Range can return the maximum itself. A draw equal to
            // weightSum would exceed every bound, so it is folded back to 0.
            float randomWeight = Random.Range(0, weightSum);
            if (randomWeight >= weightSum)
            {
                randomWeight = 0;
            }
            //check wich node is responsible for randomWeight and return its index
            return MapWeight(randomWeight, weightMap);
        }
    }
}
