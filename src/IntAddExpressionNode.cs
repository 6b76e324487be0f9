/*
 * Returns the int sum of the left and right children's results.
 */
using UnityEngine;
using System;

public class IntAddExpressionNode : AbsIntExpressionNode
{
    public IntAddExpressionNode() : base() { }

    public override IComparable Result()
    {
        return (int)left.Result() + (int)right.Result();
    }
}
