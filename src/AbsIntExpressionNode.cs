using System;

/// <summary>
/// Integer arithmetic on two results.
/// </summary>
public abstract class AbsIntExpressionNode : AbsComparableExpressionNode<IComparable, IComparable, IComparable>
{
}
