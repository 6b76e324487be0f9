/// <summary>
/// Leaf node that yields a value.
/// </summary>
public abstract class AbsValueNode<TResult> : AbsResultNode<TResult>
{
}
