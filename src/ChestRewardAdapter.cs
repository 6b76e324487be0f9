/*
 * Fills each reward row with the item's icon, count and an optional quality background. Spark
 * plays a particle on every current view.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using Jalrinor.UI;
public class ChestRewardAdapter : AbsListAdapter<Jalrinor.Excel.RewardInfo> {

	public bool showQuality = true;

	public override void ResetView (int index, GameObject view) {
		RewardInfo info = GetItem(index);
		// The row's RewardInfo only holds an item ID, so the icon comes from looking up that
		// ItemInfo.
		ItemInfo info2 = ShooterData.Instance.GetItemInfo(info.ItemInfo_ID);
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "chestreward1_dialog_reward_icon"), info2.icon, true);
		GetViewComponent<UISprite>(view, "chestreward1_dialog_reward_icon").MakePixelPerfect();
		// A rewardCount of 3 shows as x3.
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "chestreward1_dialog_reward_count"), "x" + info.rewardCount);
		// When showQuality is false the background sprite is left as it was.
		if(showQuality) {
			if(info.quality) {
				NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "chestreward1_dialog_reward_bg1"), "UI/All0.di_3_1", true);
			} else {
				NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "chestreward1_dialog_reward_bg1"), "UI/All0.dailychallenge02", true);
			}
		}
	}

	public void Spark() {
		for(int i = 0; i < views.Count; i++) {
			Singleton<TaskManager>.Instance.Submit(new UIParticleTask(views[i].transform.position, "UIHalo103Loader", 1f));
		}
	}
}
