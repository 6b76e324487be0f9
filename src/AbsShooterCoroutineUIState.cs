/*
 * UI state base with coroutine transitions, plus helpers that send back and next navigation to
 * ShooterUIManager and hand tasks to TaskManager. Suppress runs this state's Usurp coroutine and
 * Suppressed runs Usurped, so subclasses implement only one pair of transitions.
 */
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using Jalrinor.UI;

public abstract class AbsShooterCoroutineUIState : AbsCoroutineUIState 
{
    public virtual void BackState() 
    {
        SingletonScript<ShooterUIManager>.Instance.Last();
    }

    public virtual void ChangeState(string name, params object[] messages) 
    {
        SingletonScript<ShooterUIManager>.Instance.Next(name, null, null, null, null, true, messages);
    }

    public virtual void Submit(ITask task) 
    {
        Singleton<TaskManager>.Instance.Submit(task);
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        // When the other state is a dialog, Suppress ends at once and Usurp never runs.
        if (state is AbsShooterDialogCoroutineUIState)
        {
            yield break;
        }
        IEnumerator coroutine = Usurp(state, messages);
		// The nested enumerator is stepped by hand so each value it yields goes out through this
		// coroutine to whatever is running it.
		while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        IEnumerator coroutine = Usurped(state, messages);
		while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    /// <summary>
    /// Default exit just waits one frame.
    /// </summary>
    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        yield return null;
    }
}
