/*
 * Per-item state record that ItemStateTicker reads and writes while an item moves through its enum
 * states: current, last, next and running values, plus the controller whose OnTick and
 * OnTransition coroutines run them, and free tags and messages. The accessors are virtual, so
 * subclasses may add behaviour on each read or write.
 */
using UnityEngine;
using System;

public class ItemInput<TEnum> where TEnum : struct, IComparable, IFormattable, IConvertible
{
    protected TEnum currentEnum;
    public AbsItemController<TEnum> itemController;
    protected TEnum lastEnum;
    protected TEnum nextEnum;
    protected TEnum runningEnum;
    public object[] tags;

    public object[] messages;
    /// <summary>
    /// Holds the state that was current when a tick began; ItemStateTicker copies it into LastEnum
    /// only once the tick ends.
    /// </summary>
    protected TEnum tempLastEnum;

    public ItemInput()
    {
        nextEnum = default(TEnum);
    }

    /// <summary>
    /// Clears RunningEnum to default(TEnum), the enum's zero value; ItemStateTicker calls it at the
    /// end of every completed tick.
    /// </summary>
    public virtual void Done()
    {
        RunningEnum = default(TEnum);
    }

    public virtual TEnum CurrentEnum
    {
        get
        {
            return currentEnum;
        }
        set
        {
            currentEnum = value;
        }
    }

    public virtual TEnum LastEnum
    {
        get
        {
            return lastEnum;
        }
        set
        {
            lastEnum = value;
        }
    }

    public virtual TEnum NextEnum
    {
        get
        {
            return nextEnum;
        }
        set
        {
            nextEnum = value;
        }
    }

    public virtual TEnum RunningEnum
    {
        get
        {
            return runningEnum;
        }
        set
        {
            runningEnum = value;
        }
    }

    public virtual TEnum TempLastEnum
    {
        get
        {
            return tempLastEnum;
        }
        set
        {
            tempLastEnum = value;
        }
    }
}
