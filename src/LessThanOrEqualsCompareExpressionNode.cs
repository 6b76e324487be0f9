using UnityEngine;
using System;

public class LessThanOrEqualsCompareExpressionNode : AbsCompareExpressionNode
{
    public LessThanOrEqualsCompareExpressionNode() : base() { }

    public override bool Result()
    {
        if (left != null && right != null)
        {
            // With both sides present the nodes' comparable results decide the order.
            return left.Result().CompareTo(right.Result()) <= 0;
        }
        else if (left != null)
        {
            // A present left is treated as greater than a missing right.
            return false;
        }
        else
        {
            // A missing left is less than a present right and equal to a missing one.
            return true;
        }
    }
}
