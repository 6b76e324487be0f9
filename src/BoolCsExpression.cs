/*
 * Abstract bool-valued AbsCsValueExpression that passes its expression string to the base.
 */
using UnityEngine;
using Jalrinor.Cs;

public abstract class BoolCsExpression : AbsCsValueExpression<bool>
{
    public BoolCsExpression(string expressionStr)
        : base(expressionStr)
    {
    }
}
