/*
 * Changes an item's int entry like IntOperator, except that Percent mode takes its base from
 * another entry named refKey.
 */
using UnityEngine;

public class IntRefOperator : AbsRefValueOperator<int, int>
{
    public IntRefOperator(string key, string refKey, int refValue, ValueTypeTest refValueType)
        : base(key, refKey, refValue, refValueType, null)
    {

    }

    public IntRefOperator(string key, string refKey, int refValue, ValueTypeTest refValueType, object[] messages)
        : base(key, refKey, refValue, refValueType, messages)
    {

    }

    public override void Operate(AbsItem item)
    {
        if (item != null)
        {
            int pre = item.Get<int>(key);
            switch (refValueType)
            {
                // Value mode ignores refKey and adds refValue directly.
                case ValueTypeTest.Value:
                    item.Set<int>(key, pre + refValue, pre, this);
                    break;

                case ValueTypeTest.Percent:
                    // Example: refKey holds 200 and refValue is 15, so add is 30 and the key entry
                    // becomes pre + 30.
                    int add = (int)(item.Get<int>(refKey) * refValue / 100f);
                    item.Set<int>(key, pre + add, pre, this);
                    break;
            }
        }
    }
}
