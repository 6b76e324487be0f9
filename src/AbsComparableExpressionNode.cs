/// <summary>
/// Node with a left and a right child whose results it combines.
/// </summary>
public abstract class AbsComparableExpressionNode<TLeft, TRight, TResult> : AbsResultNode<TResult>
{
    public AbsResultNode<TLeft> left;
    public AbsResultNode<TRight> right;
}
