/*
 * Parse must run before Value: it hands the text to AbsYxExpression.Parse, which calls
 * DefaultValueNode for each value and Combine for each operator, building the tree bottom-up.
 */
using System;

/// <summary>
/// Interpreted condition: Parse builds a tree of expression nodes, and Value evaluates it anew on
/// every call. Subclasses turn each value of the text into a node.
/// </summary>
public abstract class AbsValueExpression<T>
{
    public string expressionStr;
    protected AbsResultNode<T> root;

    public AbsValueExpression(string expressionStr)
    {
        this.expressionStr = expressionStr;
    }

    public abstract AbsYxExpression DefaultValueNode(string str);

    public void Parse()
    {
        // The top node must produce T: for T = bool, "a + 1" ends in an IntAddExpressionNode, so
        // this cast throws InvalidCastException.
        root = (AbsResultNode<T>)AbsYxExpression.Parse<AbsYxExpression>(expressionStr, DefaultValueNode, Combine);
    }

    public T Value()
    {
        // root stays null until Parse has run.
        return root.Result();
    }

    private static AbsYxExpression Combine(string op, AbsYxExpression left, AbsYxExpression right)
    {
        switch (op)
        {
            case "||":
                // Both sides of "||" must be bool-result nodes, or the casts throw.
                return new OrExpressionNode() { left = (AbsResultNode<bool>)left, right = (AbsResultNode<bool>)right };
            case "!":
                // The parser passes no right node for "!", so only left is set.
                return new NotExpressionNode() { left = (AbsResultNode<bool>)left };
            case ">":
                return Join(new GreaterThanCompareExpressionNode(), left, right);
            case ">=":
                return Join(new GreaterThanOrEqualsCompareExpressionNode(), left, right);
            case "<":
                return Join(new LessThanCompareExpressionNode(), left, right);
            case "<=":
                return Join(new LessThanOrEqualsCompareExpressionNode(), left, right);
            case "+":
                return Join(new IntAddExpressionNode(), left, right);
            case "-":
                return Join(new IntSubExpressionNode(), left, right);
            case "*":
                return Join(new IntMulExpressionNode(), left, right);
            // The only other operator the parser passes is "/".
            default:
                return Join(new IntDivExpressionNode(), left, right);
        }
    }

    private static AbsYxExpression Join<TResult>(AbsComparableExpressionNode<IComparable, IComparable, TResult> node, AbsYxExpression left, AbsYxExpression right)
    {
        // Both children must yield IComparable, or these casts throw.
        node.left = (AbsResultNode<IComparable>)left;
        node.right = (AbsResultNode<IComparable>)right;
        return node;
    }
}
