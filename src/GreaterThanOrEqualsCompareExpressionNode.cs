/// <summary>
/// True when left's result compares greater than or equal to right's; with operands missing, it is
/// false only when right alone exists, so two missing operands give true.
/// </summary>
public class GreaterThanOrEqualsCompareExpressionNode : AbsCompareExpressionNode
{
    public GreaterThanOrEqualsCompareExpressionNode()
    {
    }

    public override bool Result()
    {
        if (left != null && right != null)
        {
            return left.Result().CompareTo(right.Result()) >= 0;
        }

        return left != null || right == null;
    }
}
