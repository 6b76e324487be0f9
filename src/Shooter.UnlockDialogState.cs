/*
 * The STATE_UNLOCK UI state for "unlock_dialogpanel", shown with a scale animation. On Usurp it
 * stores the messages and shows any TipsDialog.Message in the "UnlockDialog" dialog. On Suppress
 * it shows the stored messages again and forwards them, in place of the ones passed in, to the
 * base state.
 */
using System.Collections;
using Jalrinor.UI;

public class UnlockDialogState : AbsShooterDialogCoroutineUIState
{
    private object[] msgs;

    public UnlockDialogState()
    {
    }

    public override AbsShooterDialogCoroutineUIState.ShowType GetShowType()
    {
        return AbsShooterDialogCoroutineUIState.ShowType.Scale;
    }

    public override string GoName()
    {
        return "unlock_dialogpanel";
    }

    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override string Key()
    {
        return "STATE_UNLOCK";
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        ShooterMessageHelper.OnType(this.msgs).Case<TipsDialog.Message>(delegate(TipsDialog.Message message)
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("UnlockDialog").Show(message);
        });
        // this.msgs is the array stored by the last Usurp, so Usurp must have run first for there
        // to be a message to show.
        IEnumerator coroutine = base.Suppress(state, this.msgs);
        // Stepping the base coroutine and yielding each of its values lets this override run as
        // one coroutine with the base behavior after its own.
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        this.msgs = messages;
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>(delegate(TipsDialog.Message message)
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("UnlockDialog").Show(message);
        });
        IEnumerator coroutine = base.Usurp(state, messages);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }
}
