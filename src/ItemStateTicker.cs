/*
 * Runs one enum state for an item. Tick saves the previous state, marks theEnum as current and
 * running, and replays the controller's OnTick coroutine between the TickBefore and TickAfter
 * hooks. When that finishes, it commits LastEnum, clears RunningEnum and stores the next state.
 * Transition only replays the controller's OnTransition coroutine.
 */
using UnityEngine;
using System.Collections;
using System;

public class ItemStateTicker<TEnum> : AbsItemStateTicker<TEnum> where TEnum : struct, IComparable, IFormattable, IConvertible
{
    public TEnum nextEnum;
    
    public ItemStateTicker(TEnum theEnum)
        : base(theEnum)
    {
        nextEnum = default(TEnum);
    }

    public ItemStateTicker(TEnum theEnum, TEnum nextEnum)
        : base(theEnum)
    {
        this.nextEnum = default(TEnum);
        this.nextEnum = nextEnum;
    }

    /// <summary>
    /// Returns the state given at construction, or default(TEnum); subclasses may choose it from
    /// the input instead.
    /// </summary>
    public virtual TEnum NextEnum(ItemInput<TEnum> input)
    {
        return nextEnum;
    }

    public override System.Collections.IEnumerator Tick(ItemInput<TEnum> input)
    {
        input.TempLastEnum = input.CurrentEnum;
        input.CurrentEnum = theEnum;
        input.RunningEnum = theEnum;
        TickBefore(input);
        System.Collections.IEnumerator tick = input.itemController.OnTick(theEnum, input);
        while (tick.MoveNext())
        {
            yield return tick.Current;
        }
        TickAfter(input);
        // LastEnum changes only after the whole tick, so code inside OnTick still sees the older
        // LastEnum.
        input.LastEnum = input.TempLastEnum;
        input.Done();
        input.NextEnum = NextEnum(input);
    }

    public virtual void TickAfter(ItemInput<TEnum> input)
    {

    }

    public virtual void TickBefore(ItemInput<TEnum> input)
    {

    }

    public override System.Collections.IEnumerator Transition(ItemInput<TEnum> input)
    {
        System.Collections.IEnumerator transition = input.itemController.OnTransition(theEnum, input);
        while (transition.MoveNext())
        {
            yield return transition.Current;
        }
    }
}
