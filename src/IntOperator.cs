/*
 * Changes an item's int entry by a fixed amount or by a percent of its current value, passing the
 * old value and itself to Set.
 */
using UnityEngine;

public class IntOperator : AbsValueOperator<int>
{
    public IntOperator(string key, int value, ValueTypeTest valueType)
        : base(key, value, valueType, null)
    {

    }

    public IntOperator(string key, int value, ValueTypeTest valueType, params object[] messages)
        : base(key, value, valueType, messages)
    {

    }

    public override void Operate(AbsItem item)
    {
        if (item != null)
        {
            int pre = item.Get<int>(key);
            switch (valueType)
            {
                case ValueTypeTest.Value:
                    item.Set<int>(key, pre + value, pre, this);
                    break;

                case ValueTypeTest.Percent:
                    // The percent is truncated toward zero: pre 250 with value 10 adds 25, but pre
                    // 5 with value 10 gives 0.5 and adds 0.
                    int add = (int)(pre * value / 100f);
                    item.Set<int>(key, pre + add, pre, this);
                    break;
            }
        }
    }
}
