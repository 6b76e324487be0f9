/*
 * Returns the product of the left and right results, both cast to int.
 */
using UnityEngine;
using System;

public class IntMulExpressionNode : AbsIntExpressionNode
{
    public IntMulExpressionNode() : base() { }

    public override IComparable Result()
    {
        return (int)left.Result() * (int)right.Result();
    }
}
