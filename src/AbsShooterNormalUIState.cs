/*
 * Non-coroutine UI state base with the same navigation and task helpers as the coroutine states.
 * Suppress and Suppressed only forward to Usurp and Usurped, so subclasses write one pair of
 * transitions. Unlike the coroutine base, Suppress has no exception for dialogs.
 */
using Jalrinor.Cs;
using Jalrinor.Tasks;
using Jalrinor.UI;

public abstract class AbsShooterNormalUIState : AbsNormalUIState 
{
    public virtual void BackState()
    {
        SingletonScript<ShooterUIManager>.Instance.Last();
    }

    public virtual void ChangeState(string name, params object[] messages)
    {
        SingletonScript<ShooterUIManager>.Instance.Next(name, null, null, null, null, true, messages);
    }

    public override void Suppress(AbsUIState state, params object[] messages)
    {
        this.Usurp(state, messages);
    }

    public override void Suppressed(AbsUIState state, params object[] messages)
    {
        this.Usurped(state, messages);
    }

    public virtual void Submit(ITask task)
    {
        Singleton<TaskManager>.Instance.Submit(task);
    }
}
