/*
 * Evaluator that ignores its input and always returns true.
 */
using UnityEngine;
namespace Jalrinor.Ai.BehaviorTree.Evaluaters
{
	public class EvaluaterTRUE<TInput>:AbsEvaluater<TInput>
	{        
        public EvaluaterTRUE()
		{
		}

		public override bool Evaluate(TInput input)
		{
            return true;
		}
	}
}
