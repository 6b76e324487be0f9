using System.Collections;
using Jalrinor.UI;

/// <summary>
/// Settings dialog; it shows the current settings through the SettingAdapter on "Settings" each
/// time it opens.
/// </summary>
public class SettingState : AbsShooterDialogCoroutineUIState
{
    public override string GoName()
    {
        return "setting_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_SETTING";
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.FindComponent<SettingAdapter>("Settings").Reset();

        IEnumerator enumerator = base.Usurp(state, messages);
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
    }
}
