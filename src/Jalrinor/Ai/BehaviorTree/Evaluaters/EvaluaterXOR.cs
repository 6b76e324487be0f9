/*
 * Combines exactly two evaluators with exclusive OR.
 */
using UnityEngine;
namespace Jalrinor.Ai.BehaviorTree.Evaluaters
{
	public class EvaluaterXOR<TInput>:AbsEvaluater<TInput>
	{
		protected AbsEvaluater<TInput> evaluaterA;
		protected AbsEvaluater<TInput> evaluaterB;

		public EvaluaterXOR(AbsEvaluater<TInput> evaluaterA,AbsEvaluater<TInput> evaluaterB)
		{
			this.evaluaterA = evaluaterA;
			this.evaluaterB = evaluaterB;
		}

		public override bool Evaluate(TInput input)
		{
            // True only when exactly one side is true. For example, true and false gives true, and
            // true and true gives false. Both sides are always evaluated because ^ does not
            // short-circuit.
            return evaluaterA.Evaluate(input) ^ evaluaterB.Evaluate(input);
		}
	}
}
