using System;
using System.Linq.Expressions;

/// <summary>
/// Compiled condition: Parse turns the text into a System.Linq.Expressions tree and compiles it,
/// so Value runs a delegate. Numbers meeting in one operation are both taken as float when either
/// is one, else as int; two words are compared as text.
/// </summary>
public abstract class AbsCsValueExpression<T>
{
    public string expressionStr;
    private Func<T> func;

    public AbsCsValueExpression(string expressionStr)
    {
        this.expressionStr = expressionStr;
    }

    public abstract Expression DefaultValueNode(string str);

    public void Parse()
    {
        // An empty condition, such as a duel's win and lose triggers, watches nothing and holds
        // default(T).
        Expression body = expressionStr.Trim().Length == 0 ? Expression.Default(typeof(T)) : AbsYxExpression.Parse<Expression>(expressionStr, DefaultValueNode, Combine);
        func = Expression.Lambda<Func<T>>(Expression.Convert(body, typeof(T))).Compile();
    }

    public T Value()
    {
        return func();
    }

    private static Expression Combine(string op, Expression left, Expression right)
    {
        switch (op)
        {
            case "||":
                return Expression.OrElse(Expression.Convert(left, typeof(bool)), Expression.Convert(right, typeof(bool)));
            case "!":
                return Expression.Not(Expression.Convert(left, typeof(bool)));
        }
        // Two words (a key holding text, an action name, a quoted string) are ordered as the
        // interpreted nodes order them, by CompareTo, whose result is then set against 0.
        if (left.Type == typeof(string) && right.Type == typeof(string))
        {
            left = Expression.Call(left, typeof(string).GetMethod("CompareTo", new[] { typeof(string) }), right);
            right = Expression.Constant(0);
        }
        Type type = left.Type == typeof(float) || right.Type == typeof(float) ? typeof(float) : typeof(int);
        left = Expression.Convert(left, type);
        right = Expression.Convert(right, type);
        switch (op)
        {
            case ">":
                return Expression.GreaterThan(left, right);
            case ">=":
                return Expression.GreaterThanOrEqual(left, right);
            case "<":
                return Expression.LessThan(left, right);
            case "<=":
                return Expression.LessThanOrEqual(left, right);
            case "+":
                return Expression.Add(left, right);
            case "-":
                return Expression.Subtract(left, right);
            case "*":
                return Expression.Multiply(left, right);
            default:
                return Expression.Divide(left, right);
        }
    }
}
