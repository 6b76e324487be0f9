using System;

/// <summary>
/// Compares two comparable results.
/// </summary>
public abstract class AbsCompareExpressionNode : AbsComparableExpressionNode<IComparable, IComparable, bool>
{
}
