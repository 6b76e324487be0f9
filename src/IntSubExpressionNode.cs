/*
 * Returns the left child's int result minus the right child's int result.
 */
using UnityEngine;
using System;

public class IntSubExpressionNode : AbsIntExpressionNode
{
    public IntSubExpressionNode() : base() { }

    public override IComparable Result()
    {
        return (int)left.Result() - (int)right.Result();
    }
}
