/*
 * Fills each row of the daily reward list with the reward's localized name, its "X" count and two
 * icons. It then shows or hides the row's sprites and labels to match that day's state from
 * ShooterDailyBonus. Only rows in the Available state get a click handler. A click claims that
 * index, calls Reset and plays a particle effect at the button. Items are loaded from ShooterData
 * in Start.
 */
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.Achievements;
using Jalrinor.UI;
using Jalrinor.Tasks;
using Jalrinor.Cs;

public class DailyRewardAdapter : AbsListAdapter<DailyRewardInfo> {
	/// <summary>
	/// Set on each claim to the button GameObject that was clicked.
	/// </summary>
	public GameObject btnGo;
	
	private void OnReward(GameObject go, object obj) {
		btnGo = go;
		// The index comes from the click.obj that ResetView stored on this row's button.
		int index = (int)obj;
		DailyRewardInfo info = GetItem(index);
		ShooterDailyBonus.Instance.Reward(index);
		// Reset runs after Reward, so the list is reset only after the claim has been made.
		Reset();
		
		TaskManager.Instance.Submit(new UIParticleTask(go.transform.position, "UIHalo103Loader", 1f));
	}
	
	public override void ResetView(int index, GameObject view)
    {
        DailyRewardInfo info = GetItem(index);
        if (info != null) {
			// The name goes into txt102, but only the Unavailable case leaves that label enabled.
			GetViewComponent<UILabel>(view, "dailyreward_01_txt102").text = Localization.Get(info.id);
            GetViewComponent<UILabel>(view, "dailyreward_01_nub12").text = "X" + info.reward_count.ToString();
			NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "dailyreward_01_item01"), info.icon, true);
			NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "dailyreward_01_item02"), info.icon2, true);
			// In every case exactly one of txt102, txt103 and txt104 is enabled, and either btn01
			// or btn02.
			switch(ShooterDailyBonus.Instance.GetDailyState(index)) {
			case AbsDailyBonusEvent.DailyState.Unavailable:
				GetViewComponent<UISprite>(view, "dailyreward_01_item03").enabled = false;
				GetViewComponent<UISprite>(view, "dailyreward_01_btn01").enabled = false;
				GetViewComponent<UISprite>(view, "dailyreward_01_btn02").enabled = true;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt102").enabled = true;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt103").enabled = false;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt104").enabled = false;
				break;
			case AbsDailyBonusEvent.DailyState.Available:
				GetViewComponent<UISprite>(view, "dailyreward_01_item03").enabled = false;
				GetViewComponent<UISprite>(view, "dailyreward_01_btn01").enabled = true;
				GetViewComponent<UISprite>(view, "dailyreward_01_btn02").enabled = false;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt102").enabled = false;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt103").enabled = true;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt104").enabled = false;
				
				NGUIClick click = GetViewComponent<NGUIClick>(view, "dailyreward_01_btn01");
				// A view can be reset more than once, so old listeners are cleared first. Without
				// this, OnReward would be added again on each reset, and one click would claim the
				// reward several times.
				click.ClearListener();
				click.obj = index;
				click.onClick  += OnReward;
				break;
			case AbsDailyBonusEvent.DailyState.Rewarded:
				GetViewComponent<UISprite>(view, "dailyreward_01_item03").enabled = true;
				GetViewComponent<UISprite>(view, "dailyreward_01_btn01").enabled = false;
				GetViewComponent<UISprite>(view, "dailyreward_01_btn02").enabled = true;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt102").enabled = false;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt103").enabled = false;
				GetViewComponent<UILabel>(view, "dailyreward_01_txt104").enabled = true;
				break;
			}
        }
    }
	
	void Start() {
		// Until Start runs, the adapter has no items to show.
		Items = ShooterData.Instance.SelectAll<DailyRewardInfo>();
	}
}
