/*
 * Combines a list of evaluators with logical OR. Evaluate asks each evaluator in the inherited
 * evaluaters list in order and stops at the first one that returns true.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Jalrinor.Ai.BehaviorTree.Evaluaters
{
	public class EvaluaterOR<TInput>:EvaluaterList<TInput>
	{
     
        public EvaluaterOR(List<AbsEvaluater<TInput>> evaluaters)
            :base(evaluaters)
		{		
		}
        public EvaluaterOR(params  AbsEvaluater<TInput>[] evaluaters)
            : base(evaluaters)
        {
        }        
        public override bool Evaluate(TInput input)
		{
            // An empty list yields false. Evaluators after the first one that passes are never
            // called, so their side effects are skipped.
            foreach (AbsEvaluater<TInput> evaluater in evaluaters)
            {
                if (evaluater.Evaluate(input))
                {
                    return true;
                }
            }
            return false;
        }
	}
}
