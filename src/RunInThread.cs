/// <summary>
/// Base for a unit of work, where subclasses implement Run and return an untyped result.
/// </summary>
public abstract class RunInThread
{
    public abstract object Run();
}
