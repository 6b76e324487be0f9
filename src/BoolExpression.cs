/*
 * Abstract bool-valued AbsValueExpression that passes its expression string to the base.
 */
using UnityEngine;

public abstract class BoolExpression : AbsValueExpression<bool>
{
    public BoolExpression(string expressionStr) : base(expressionStr) { }
}
