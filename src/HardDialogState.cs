/*
 * Dialog UI state for the hard dialog panel, shown with a scale animation and with the feature
 * view, under key STATE_HARD. When Usurp receives a ChoiceDialog.Message, it passes it to the
 * ChoiceDialog named "HardDialog". Only after that does it run the base coroutine to its end,
 * passing on each value it yields.
 */
using System.Collections;

using UnityEngine;

using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;

public class HardDialogState : AbsShooterDialogCoroutineUIState
{
    public HardDialogState()
    {
    }
    public override ShowType GetShowType()
    {
        return ShowType.Scale;
    }

    public override string GoName()
    {
        return "hard_dialogpanel";
    }

    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override string Key()
    {
        return "STATE_HARD";
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // Shows the dialog only when one of the messages is a ChoiceDialog.Message; with no such
        // message, the panel opens without calling Show.
        ShooterMessageHelper.OnType(messages).Case((ChoiceDialog.Message message) =>
        {
            GameObjectPool.Instance.FindComponent<ChoiceDialog>("HardDialog").Show(message);
        });

        // 初始化
        IEnumerator coroutine = base.Usurp(state, messages);

        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }
}
