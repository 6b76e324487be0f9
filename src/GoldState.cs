/*
 * UI state for the gold shop panel, shown immediately and without a feature view, under key
 * STATE_GOLD. On Usurp it first runs the base coroutine to its end and passes on each value it
 * yields. It then refreshes the GoldsAdapter found under "_UI" so the list is rebuilt from current
 * data. Last, it logs the opening with the key of the state it took over from.
 */
using System.Collections;

using UnityEngine;

using Jalrinor.Cs;
using Jalrinor.UI;

public class GoldState : AbsShooterDialogCoroutineUIState
{
    public GoldState()
    {
    }
    public override ShowType GetShowType()
    {
        return ShowType.Immediately;
    }

    public override string GoName()
    {
        return "shop_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_GOLD";
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // 初始化
        IEnumerator coroutine = base.Usurp(state, messages);

        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }

        GameObjectPool.Instance.FindComponent<GoldsAdapter>("_UI").Reset();

        // 打点
        Singleton<FlurryLogger>.Instance.Golds_Open(state.Key());
    }
}
