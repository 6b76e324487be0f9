using UnityEngine;

/// <summary>
/// Bool表达式结点
/// </summary>
public abstract class AbsBoolExpressionNode : AbsComparableExpressionNode<bool, bool, bool>
{
}
