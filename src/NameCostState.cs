/*
 * Dialog state that, when it takes over, shows any TipsDialog message in NameCostDialog, runs the
 * base Usurp, then submits a NameInputTask for the pvp_name_txt105 label.
 */
using System.Collections;
using Jalrinor.Tasks;
using Jalrinor.UI;
using Jalrinor.Cs;

public class NameCostState : AbsShooterDialogCoroutineUIState {
    public override string GoName() {
        return "pvp_name_pvpname02";
    }

    public override ShowType GetShowType() {
        return ShowType.Immediately;
    }

    public override string Key() {
        return "STATE_NAME_COST";
    }

    public override bool IsShowFeatureView() {
        return false;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages) {
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>((message) => {
            GameObjectPool.Instance.FindComponent<TipsDialog>("NameCostDialog").Show(message);
        });
        IEnumerator coroutine = base.Usurp(state, messages);
        // Stepping the base coroutine and yielding each value starts the name task only after the
        // base takeover has finished.
        while(coroutine.MoveNext()) {
            yield return coroutine.Current;
        }

        Submit(new NameInputTask("pvp_name_txt105"));
    }
}
