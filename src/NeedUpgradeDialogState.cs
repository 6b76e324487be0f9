/*
 * Dialog state that shows needupgrade_dialogpanel and fills NeedUpgradeDialog from a TipsDialog
 * message. Usurp stores the messages it receives, and Suppress works from those stored messages,
 * so the dialog it shows matches the last Usurp.
 */
using System.Collections;
using Jalrinor.Tasks;
using Jalrinor.UI;
using Jalrinor.Cs;

public class NeedUpgradeDialogState : AbsShooterDialogCoroutineUIState {
    public override string GoName() {
        return "needupgrade_dialogpanel";
    }
    
    public override ShowType GetShowType() {
        return ShowType.Immediately;
    }
    
    public override string Key() {
        return "STATE_NEEDUPGRADE";
    }

    /// <summary>
    /// Holds the messages of the most recent Usurp for Suppress to reuse; it is null before the
    /// first Usurp.
    /// </summary>
    private object[] msgs;

    public override bool IsShowFeatureView() {
        return true;
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages){

        ShooterMessageHelper.OnType(msgs).Case<TipsDialog.Message>((message) => {
            GameObjectPool.Instance.FindComponent<TipsDialog>("NeedUpgradeDialog").Show(message);
        });
        // The stored messages also go to the base Suppress, so both see the same content as the
        // last Usurp.
        IEnumerator coroutine = base.Suppress(state, msgs);
        while(coroutine.MoveNext()) {
            yield return coroutine.Current;
        }
    }
    
    public override IEnumerator Usurp(AbsUIState state, params object[] messages) {
        msgs = messages;
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>((message) => {
            GameObjectPool.Instance.FindComponent<TipsDialog>("NeedUpgradeDialog").Show(message);
        });
        IEnumerator coroutine = base.Usurp(state, messages);
        while(coroutine.MoveNext()) {
            yield return coroutine.Current;
        }
    }
}
