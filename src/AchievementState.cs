using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.UI;

/// <summary>
/// Achievements dialog: one row per achievement group (achievenment_01_panel01, 02, ...) shows the
/// group's current achievement with its progress and reward, and its claim button pays a finished
/// achievement once.
/// </summary>
public class AchievementState : AbsShooterDialogCoroutineUIState
{
    public override string GoName()
    {
        return "achievenment_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_ACHIEVEMENT";
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // Redraws the rows before the base shows the panel, so progress reflects the latest state.
        ResetRows();

        IEnumerator enumerator = base.Usurp(state, messages);
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
    }

    private void ResetRows()
    {
        List<AchievementInfo> infos = ShooterData.Instance.GetAvailableAchievementInfos();
        for (int i = 0; i < infos.Count; i++)
        {
            AchievementInfo info = infos[i];
            Transform row = GameObjectPool.Instance.Find(string.Format("achievenment_01_panel{0:00}", i + 1)).transform;
            int value = Mathf.Min(GameContext.Instance.GetKvPref<int>(info.gc_key), info.gc_value);

            NGUIRes.SetText(row.Find("achievenment_01_txt102").GetComponent<UILabel>(), info.name);
            NGUIRes.SetText(row.Find("achievenment_01_txt101").GetComponent<UILabel>(), Localization.Get(info.description));
            NGUIRes.SetText(row.Find("achievenment_01_star01").GetComponent<UILabel>(), info.currentStar + "/" + info.maxStar);
            NGUIRes.SetText(row.Find("achievenment_01_txt103").GetComponent<UILabel>(), value + "/" + info.gc_value);
            row.Find("achievenment_01_progress01").GetComponent<UISprite>().fillAmount = (float)value / info.gc_value;
            NGUIRes.SetIcon(row.Find("achievenment_01_item01").GetComponent<UISprite>(), ShooterData.Instance.GetItemInfo(info.reward_id).icon, true);
            NGUIRes.SetText(row.Find("achievenment_01_nub12").GetComponent<UILabel>(), "X" + info.reward_count);

            // The claim button shows only for a finished achievement not yet paid; a paid one
            // (the last of its group) shows txt104 instead.
            NGUIClick click = row.Find("achievenment_01_btn01").GetComponent<NGUIClick>();
            click.GetComponent<UIWidget>().enabled = info.IsDone() && info.IsAwailable();
            row.Find("achievenment_01_txt104").GetComponent<UILabel>().enabled = !info.IsAwailable();
            // Rows are reused, so the listener is cleared before rebinding.
            click.ClearListener();
            click.obj = info;
            click.onClick += OnReward;
        }
    }

    private void OnReward(GameObject go, object obj)
    {
        AchievementInfo info = (AchievementInfo)obj;
        if (info.IsDone() && info.IsAwailable())
        {
            info.Reward();
            ResetRows();
        }
    }
}
