/// <summary>
/// A command whose Execute runs OnStart, OnProccess and OnFinish in that order; subclasses override
/// the steps they need.
/// </summary>
public abstract class AbsCommando
{
    public virtual void Execute()
    {
        OnStart();
        OnProccess();
        OnFinish();
    }

    public virtual void OnStart()
    {
    }

    public virtual void OnProccess()
    {
    }

    public virtual void OnFinish()
    {
    }
}
