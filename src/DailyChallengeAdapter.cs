/*
 * Lists today's daily challenges, each row showing its reward, localized name and description, and
 * one of three states: rewarded, done and waiting to be claimed, or in progress with a progress
 * bar. Start loads the list from DailyChallengeManager and hides the row views. The claim button
 * calls OnReward, which rewards the challenge, resets the list, refreshes both badge counters and
 * plays feedback.
 */
using Jalrinor.Excel;
using Jalrinor.Events;
using Jalrinor.Tasks;
using UnityEngine;

public class DailyChallengeAdapter : Jalrinor.UI.AbsListAdapter<Jalrinor.Excel.DailyChallengeInfo>
{
    /// <summary>
    /// Runs from the claim button; obj is the DailyChallengeInfo that ResetView stored on it.
    /// </summary>
    private void OnReward(GameObject go, object obj)
    {
        Jalrinor.Excel.DailyChallengeInfo challInfo = (Jalrinor.Excel.DailyChallengeInfo)obj;
        challInfo.Reward();
        // Reset comes after Reward so it works from the claimed state.
        Reset();

        // Both badge objects, found by name in the pool, recount through Check.
        GameObjectPool.Instance.FindComponent<DailyChallengeCount>("DailyChallengeCount").Check();
        GameObjectPool.Instance.FindComponent<DailyChallengeCount>("DailyChallengeCountReady").Check();
        // A halo effect at the clicked button's position, a sound, and a log entry with the
        // challenge id follow the claim.
        Jalrinor.Cs.Singleton<TaskManager>.Instance.Submit(new UIParticleTask(go.transform.position, "UIHalo103Loader", 1f));
        Jalrinor.Cs.SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup1", false);
        Jalrinor.Cs.Singleton<FlurryLogger>.Instance.DailyChallenge(challInfo.id);
    }

    public override void ResetView(int index, GameObject view)
    {
        Jalrinor.Excel.DailyChallengeInfo info = GetItem(index);
        // A null item leaves the view untouched.
        if (info != null)
        {
            Jalrinor.Excel.ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(info.reward_id);
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "dailychanllenge_01_item01"), itemInfo.icon, true);
            GetViewComponent<UILabel>(view, "dailychanllenge_01_nub12").text = "X" + info.reward_count;

            // Title and description come from localization keys built from the id: the id plus
            // "name" for the title and the bare id for the description.
            GetViewComponent<UILabel>(view, "dailychanllenge_01_txt102").text = Localization.Get(info.id + "name");
            GetViewComponent<UILabel>(view, "dailychanllenge_01_txt101").text = Localization.Get(info.id);

            // Three exclusive states: rewarded shows only txt104; done but unclaimed shows the
            // claim button and txt105; otherwise the frame and progress bar show, with txt103 as
            // the progress text.
            if (info.is_rewarded)
            {
                GetViewComponent<UIWidget>(view, "dailychanllenge_01_txt103").enabled = false;
                GetViewComponent<UIWidget>(view, "dailychanllenge_01_btn01").enabled = false;
                GetViewComponent<UIWidget>(view, "dailychanllenge_01_frame09").enabled = false;
                GetViewComponent<UIWidget>(view, "dailychanllenge_01_progress01").enabled = false;

                GetViewComponent<UILabel>(view, "dailychanllenge_01_txt103").enabled = false;
                GetViewComponent<UILabel>(view, "dailychanllenge_01_txt104").enabled = true;
                GetViewComponent<UILabel>(view, "dailychanllenge_01_txt105").enabled = false;
            }
            else
            {
                if (info.isDone)
                {
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_txt103").enabled = true;
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_btn01").enabled = true;
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_frame09").enabled = false;
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_progress01").enabled = false;

                    GetViewComponent<UILabel>(view, "dailychanllenge_01_txt103").enabled = false;
                    GetViewComponent<UILabel>(view, "dailychanllenge_01_txt104").enabled = false;
                    GetViewComponent<UILabel>(view, "dailychanllenge_01_txt105").enabled = true;
                }
                else
                {
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_txt103").enabled = true;
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_btn01").enabled = false;
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_frame09").enabled = true;
                    GetViewComponent<UIWidget>(view, "dailychanllenge_01_progress01").enabled = true;

                    GetViewComponent<UILabel>(view, "dailychanllenge_01_txt103").text = info.GetProgressStr();
                    GetViewComponent<UISprite>(view, "dailychanllenge_01_progress01").fillAmount = info.GetProgress();

                    GetViewComponent<UILabel>(view, "dailychanllenge_01_txt104").enabled = false;
                    GetViewComponent<UILabel>(view, "dailychanllenge_01_txt105").enabled = false;
                }
            }

            // The listener is cleared before OnReward is added so repeated ResetView calls on the
            // same view leave a single handler; it is wired in every state, but the button is
            // shown only in the done state.
            NGUIClick click = GetViewComponent<NGUIClick>(view, "dailychanllenge_01_btn01");
            click.ClearListener();
            click.obj = info;
            click.onClick += OnReward;
        }
    }

    private void Start()
    {
        // Rows are filled once through Reset and then every view is deactivated with its children;
        // DailyChallengeState resets the adapter again whenever the panel is entered.
        Items = Jalrinor.Cs.Singleton<DailyChallengeManager>.Instance.GetTodayChallenges();
        Reset();

        for (int i = 0; i < Views.Count; i++)
        {
            Views[i].SetActiveRecursively(false);
        }
    }
}
