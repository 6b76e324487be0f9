/*
 * Returns the int quotient of the left and right results, truncated toward zero: 7 and 2 give 3.
 */
using UnityEngine;
using System;

public class IntDivExpressionNode : AbsIntExpressionNode
{
    public IntDivExpressionNode() : base() { }

    public override IComparable Result()
    {
        return (int)left.Result() / (int)right.Result();
    }
}
