/*
 * Base class for a node's work. Tick and Transition each return an enumerator of steps.
 * AbsNode.Ticker sets Node to the owning node, which lets subclasses read its state.
 */
using Jalrinor.Ai.BehaviorTree.Nodes;
using System.Collections;
using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Tickers
{    
    public abstract class AbsTicker<TInput>
    {
        private AbsNode<TInput> node;
        protected AbsTicker()
		{
		}

		public abstract IEnumerator Tick(TInput input);
		public abstract IEnumerator Transition(TInput input);

		public AbsNode<TInput> Node
		{
			get
			{
				return node;
			}
			set
			{
				node = value;
			}
		}
	}
}
