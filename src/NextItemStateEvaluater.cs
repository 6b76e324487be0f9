/*
 * Evaluates to true when the configured enum value is either the input's next state or its running
 * state.
 */
using System;
using Jalrinor.Ai.BehaviorTree.Evaluaters;

public class NextItemStateEvaluater<TEnum> : AbsEvaluater<ItemInput<TEnum>> where TEnum : struct, IComparable, IFormattable, IConvertible
{
	public TEnum theEnum;
	
	public NextItemStateEvaluater (TEnum theEnum_)
	{
		theEnum = theEnum_;	
	}
		

	public override bool Evaluate (ItemInput<TEnum> input)
	{
		return input.NextEnum.Equals(theEnum)||input.RunningEnum.Equals(theEnum);
	}
}
