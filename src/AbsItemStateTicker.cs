/*
 * Base for behavior tree tickers over item input, each bound to the one state value given when it
 * is built.
 */
using Jalrinor.Ai.BehaviorTree.Tickers;

public abstract class AbsItemStateTicker<TEnum> : AbsTicker<ItemInput<TEnum>> where TEnum : struct, System.IComparable, System.IFormattable, System.IConvertible
{
	public TEnum theEnum;
	
	public AbsItemStateTicker(TEnum theEnum)
	{
		this.theEnum = theEnum;
	}
}
