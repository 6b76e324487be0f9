using System.Collections;
using Jalrinor.UI;

/// <summary>
/// Weekly prize dialog: the TipsDialog.Message among the messages fills it, and its COLLECT button
/// runs the message's positive action.
/// </summary>
public class PvpRewardedState : AbsShooterDialogCoroutineUIState
{
    public override string Key()
    {
        return "STATE_PVP_REWARDED";
    }

    public override string GoName()
    {
        return "pvprewarded_dialogpanel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>((message) =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("PvpRewardedDialog").Show(message);
        });
        IEnumerator enumerator = base.Usurp(state, messages);
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
    }
}
