/*
 * Dialog UI state for the special sale, shown with a scale effect and no feature view. Usurp
 * stores its messages, whose first entry must be a WeaponInfo, fills the adapter and logs the
 * open. Suppress fills the adapter again from those stored messages.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Events;
using Jalrinor.Cs;
using Jalrinor.UI;
using Jalrinor.Excel;

public class SpecialSaleState : AbsShooterDialogCoroutineUIState
{
    public override AbsShooterDialogCoroutineUIState.ShowType GetShowType()
    {
        return AbsShooterDialogCoroutineUIState.ShowType.Scale;
    }

    public override string GoName()
    {
        return "specialsale_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_SPECIALSALE";
    }

    object[] msgs;
    /// <summary>
    /// Suppress ignores its own messages and relies on what the last Usurp stored.
    /// </summary>
    public override System.Collections.IEnumerator Suppress(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.FindComponent<SpecialSaleAdapter>("SpecialSaleAdapter").Show((WeaponInfo)msgs[0]);
        var cor = base.Suppress(state, this.msgs);
        while (cor.MoveNext()) yield return cor.Current;
    }

    public override System.Collections.IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        this.msgs = messages;
        GameObjectPool.Instance.FindComponent<SpecialSaleAdapter>("SpecialSaleAdapter").Show((WeaponInfo)messages[0]);
        var cor = base.Usurp(state, this.msgs);
        while (cor.MoveNext()) yield return cor.Current;

        var item = GameObjectPool.Instance.FindComponent<SpecialSaleAdapter>("SpecialSaleAdapter").item;
        if (item != null)
        {
            var ts = item.time - System.DateTime.UtcNow;
            // Hours left are truncated to an int, so 5.9 hours log as 5; nothing is logged when
            // the adapter has no timer.
            Singleton<FlurryLogger>.Instance.LimitedOffer_Open((int)ts.TotalHours);
        }
    }
}
