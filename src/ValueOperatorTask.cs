using System.Collections.Generic;
using Jalrinor.Tasks;

/// <summary>
/// Applies an operator to the items an earlier task of the chain found (TaskKey.ITEMS), keeping to
/// those the source type allows. While the operator works, each item's target is the source, so a
/// "TARGET_" value is read from the source.
/// </summary>
public class ValueOperatorTask : AbsNormalTask
{
    public enum SourceType
    {
        /// <summary>
        /// Only items of another camp than the source.
        /// </summary>
        OtherCamp,
    }

    private AbsOperator valueOperator;
    private SourceType sourceType;
    private AbsItem source;

    public ValueOperatorTask(AbsOperator valueOperator, SourceType sourceType, AbsItem source)
    {
        this.valueOperator = valueOperator;
        this.sourceType = sourceType;
        this.source = source;
    }

    public override void OnProccess()
    {
        List<AbsItem> items = Get<List<AbsItem>>(TaskKey.ITEMS);
        if (items == null)
        {
            return;
        }
        for (int i = 0; i < items.Count; i++)
        {
            AbsItem item = items[i];
            if (sourceType == SourceType.OtherCamp && item.camp != source.camp)
            {
                AbsItem target = item.Target;
                item.Target = source;
                valueOperator.Operate(item);
                item.Target = target;
            }
        }
    }
}
