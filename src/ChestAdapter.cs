/*
 * Lists the chest items from ShooterData and handles buying one. Each row's buy button carries its
 * ItemInfo into OnBuyClick, which asks ShooterData to buy one unit. The purchase callback rolls
 * rewards and loads them into one of two pooled ChestRewardAdapter lists. It then opens a chest
 * dialog state whose tap callback plays the opening tweens and sounds, moves on to the matching
 * reward state and sparks the reward views. The single-reward and multi-reward paths run the same
 * sequence with different object names and sounds.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using Jalrinor.UI;
using System.Collections.Generic;
public class ChestAdapter : AbsListAdapter<Jalrinor.Excel.ItemInfo> {

	/// <summary>
	/// ResetView attaches this handler to every row's buy button, and obj is the ItemInfo that
	/// ResetView stored in the button.
	/// </summary>
	private void OnBuyClick(GameObject go, object obj) {
		Jalrinor.Excel.ItemInfo item = (Jalrinor.Excel.ItemInfo) obj;
		ShooterData.Instance.BuyItemInfo(item, 1, delegate(Jalrinor.Excel.ItemInfo info) {
			List<RewardInfo> reward = ShooterData.Instance.Reward(item.ID, 1, false);
			ChestRewardAdapter adpater = null;
			// More than one reward picks the five-slot objects; otherwise the single-slot ones are
			// used. For example, 3 rewards pick ChestRewardAdapter5 and STATE_CHEST_OPEN5, while 1
			// reward picks the ones ending in 1. The same test is repeated below to choose the
			// dialog state, so the two checks must stay in step.
			if(reward.Count > 1) {
				adpater = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter5");
			} else {
				adpater = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter1");
			}
			// The rewards are loaded and the list rebuilt before the dialog opens, so the reward
			// views are already filled when the reward state appears.
			adpater.Items = reward;
			adpater.Reset();

			if(reward.Count > 1) {
				// The message carries the chest's icon, name and tips with the localized TapToOpen
				// text. The first delegate runs the opening sequence and the second returns to
				// STATE_SHOP.
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_CHEST_OPEN5", new TipsDialog.Message(info.icon, info.name, info.tips, Localization.Get("TapToOpen"), info.icon, delegate {
					// Each tween is reset before it is enabled, so it plays from its start on
					// every opening.
					TweenScale tsr1 = GameObjectPool.Instance.FindComponent<TweenScale>("chestopen5_dialog_reward_bg1");
					tsr1.ResetToBeginning();
					tsr1.enabled = true;
					TweenScale tsr2 = GameObjectPool.Instance.FindComponent<TweenScale>("chestopen5_dialog_reward_bg2");
					tsr2.ResetToBeginning();
					tsr2.enabled = true;
					TweenRotation tr1 = GameObjectPool.Instance.FindComponent<TweenRotation>("chestopen5_dialog_reward_bg1");
					tr1.ResetToBeginning();
					tr1.enabled = true;
					TweenRotation tr2 = GameObjectPool.Instance.FindComponent<TweenRotation>("chestopen5_dialog_reward_bg2");
					tr2.ResetToBeginning();
					tr2.enabled = true;
					UISprite us1 = GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_bg1");
					UISprite us2 = GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_bg2");
					us1.enabled = true;
					us2.enabled = true;


					// After the 0.8 delay the white light stretches. Its finish handler is
					// attached before the tween is enabled so the finish is caught.
					SingletonScript<Handler>.Instance.HandleDelay(delegate (Handler.Message a) {

						SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup", true);

						UISprite us = GameObjectPool.Instance.FindComponent<UISprite>("light_white");
						us.enabled = true;
						TweenStretchRelative ts = us.GetComponent<TweenStretchRelative>();
						ts.ResetToBeginning();
						// Passing true makes NGUI drop the handler after it fires once, so
						// repeated openings don't stack handlers on the pooled tweens.
						EventDelegate.Add(ts.onFinished, delegate {

							// Switches to the shop first and then to the reward state.
							SingletonScript<ShooterUIManager>.Instance.Next("STATE_SHOP");
							SingletonScript<ShooterUIManager>.Instance.Next("STATE_CHEST_REWARD5");

							TweenAlpha ta = us.GetComponent<TweenAlpha>();
							ta.ResetToBeginning();
							EventDelegate.Add(ta.onFinished, delegate {
								// Stops the background effects captured above, then restores the
								// light's alpha to 1 before hiding it, so the next stretch starts
								// fully visible.
								tsr1.enabled = false;
								tsr2.enabled = false;
								tr1.enabled = false;
								tr2.enabled = false;
								us1.enabled = false;
								us2.enabled = false;
								us.alpha = 1f;
								us.enabled = false;

								GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter5").Spark();
							}, true);
							ta.enabled = true;

						}, true);
						ts.enabled = true;

						SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_crate", false);


					}, 0.8f);
				}, delegate {
					SingletonScript<ShooterUIManager>.Instance.Next("STATE_SHOP");
				}, false));
			} else {
				// Runs the same sequence as the multi-reward branch, using the chestopen1 objects,
				// STATE_CHEST_REWARD1, ChestRewardAdapter1 and the fx_crate 2 sound.
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_CHEST_OPEN1", new TipsDialog.Message(info.icon, info.name, info.tips, Localization.Get("TapToOpen"), info.icon, delegate {
					TweenScale tsr1 = GameObjectPool.Instance.FindComponent<TweenScale>("chestopen1_dialog_reward_bg1");
					tsr1.ResetToBeginning();
					tsr1.enabled = true;
					TweenScale tsr2 = GameObjectPool.Instance.FindComponent<TweenScale>("chestopen1_dialog_reward_bg2");
					tsr2.ResetToBeginning();
					tsr2.enabled = true;
					TweenRotation tr1 = GameObjectPool.Instance.FindComponent<TweenRotation>("chestopen1_dialog_reward_bg1");
					tr1.ResetToBeginning();
					tr1.enabled = true;
					TweenRotation tr2 = GameObjectPool.Instance.FindComponent<TweenRotation>("chestopen1_dialog_reward_bg2");
					tr2.ResetToBeginning();
					tr2.enabled = true;
					UISprite us1 = GameObjectPool.Instance.FindComponent<UISprite>("chestopen1_dialog_reward_bg1");
					UISprite us2 = GameObjectPool.Instance.FindComponent<UISprite>("chestopen1_dialog_reward_bg2");
					us1.enabled = true;
					us2.enabled = true;


					SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message a) {

						SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup", true);

						UISprite us = GameObjectPool.Instance.FindComponent<UISprite>("light_white");
						us.enabled = true;
						TweenStretchRelative ts = us.GetComponent<TweenStretchRelative>();
						ts.ResetToBeginning();
						EventDelegate.Add(ts.onFinished, delegate {

							SingletonScript<ShooterUIManager>.Instance.Next("STATE_SHOP");
							SingletonScript<ShooterUIManager>.Instance.Next("STATE_CHEST_REWARD1");

							TweenAlpha ta = us.GetComponent<TweenAlpha>();
							ta.ResetToBeginning();
							EventDelegate.Add(ta.onFinished, delegate {
								tsr1.enabled = false;
								tsr2.enabled = false;
								tr1.enabled = false;
								tr2.enabled = false;
								us1.enabled = false;
								us2.enabled = false;
								us.alpha = 1f;
								us.enabled = false;

								GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter1").Spark();
							}, true);
							ta.enabled = true;

						}, true);
						ts.enabled = true;

						SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_crate 2", false);


					}, 0.8f);
				}, delegate {
					SingletonScript<ShooterUIManager>.Instance.Next("STATE_SHOP");
				}, false));
			}

			// Counts the opened chest and logs its ID once per run of the purchase callback.
			GameContext context = Singleton<GameContext>.Instance;
			context.st_crate_open++;

			Singleton<FlurryLogger>.Instance.Chest_Consume(item.ID);
		}, null);
		// Rebuilds this list right after the purchase call, whether or not the callback has run
		// yet.
		Reset();
	}

	/// <summary>
	/// Even indexes fill the plain-named price, currency and button widgets, and odd indexes fill
	/// the ones ending in _1. For example, rows 0 and 2 use special_item_btn10 and row 1 uses
	/// special_item_btn10_1.
	/// </summary>
	public override void ResetView (int index, GameObject view) {
		Jalrinor.Excel.ItemInfo info = GetItem(index);
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_weaponbag01"), info.icon, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nubA1"), Localization.Get(info.ID));
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub12"), Localization.Get(info.ID + "tips"));
		if(index % 2 == 0) {
			NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub11"), info.price_count.ToString());
			NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_money02"), ShooterData.Instance.GetCostItemInfo(info.ID).icon, true);
			NGUIClick btn = GetViewComponent<NGUIClick>(view, "special_item_btn10");
			// Clearing listeners first keeps a reused view from piling up one handler per refresh.
			// Replacing obj makes the click buy this row's item.
			btn.ClearListener();
			btn.obj = info;
			btn.onClick += OnBuyClick;
		} else {
			NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub11_1"), info.price_count.ToString());
			NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_money02_1"), ShooterData.Instance.GetCostItemInfo(info.ID).icon, true);
			NGUIClick btn = GetViewComponent<NGUIClick>(view, "special_item_btn10_1");
			btn.ClearListener();
			btn.obj = info;
			btn.onClick += OnBuyClick;
		}
	}

	/// <summary>
	/// Loads the chest list once, when Unity starts the component.
	/// </summary>
	void Start() {
		Items = ShooterData.Instance.GetChestItemInfo();
	}

}
