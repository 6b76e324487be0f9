/// <summary>
/// Expression node that returns a typed value through its abstract Result method.
/// </summary>
public abstract class AbsResultNode<TResult> : AbsYxExpression 
{
    public abstract TResult Result();
}
