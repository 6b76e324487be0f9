/*
 * Fills the shop list from ShooterData's shop items and binds each row. Owned items, with a count
 * of 1 or more, show the owned widgets; the rest show a price and a buy button wired to
 * OnBuyClick. A purchase buys one unit, grants the reward set and opens the chest reward screen
 * with the item's display list. It also toasts and logs, and Reset then rebuilds the rows.
 */
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.Cs;

public class ShopAdapter : Jalrinor.UI.AbsListAdapter<ItemInfo>
{
	void OnBuyClick(GameObject go, object obj)
	{
		var item = (ItemInfo)obj;

		ShooterData.Instance.BuyItemInfo(item, 1, (info) => {

			// Weapons are counted before Reward so that isOwned still reflects the state before
			// this purchase; only weapons not yet owned raise st_weapon_owned.
			var items1 = ShooterData.Instance.GetRewardInfos(item.ID);
			for (int i = 0; i < items1.Count; i ++) {
				var w = ShooterData.Instance.GetWeaponInfo(items1[i].ItemInfo_ID);
				if (w != null && w.isOwned == false) {
					Jalrinor.Cs.Singleton<GameContext>.Instance.st_weapon_owned ++;
				}
			}
			ShooterData.Instance.Reward(item.ID, 1, true);

			var items = ShooterData.Instance.GetRewardInfos(item.ID + "_display");
			for (int i = 0; i < items.Count; i ++) {
				// Display entries show their min value as the amount received.
				var tmp = items[i];
				tmp.rewardCount = tmp.min;
			}
			
			var adapter = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter5");
			adapter.Items = items;
			adapter.Reset();
			ShooterUIManager.Instance.currentState.IsAvailable = true;
			ShooterUIManager.Instance.Next("STATE_CHEST_REWARD5");
			Jalrinor.Cs.SingletonScript<UIToaster>.Instance.Toast("Purchase Succeeded");

			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Buy_Package(item.ID, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max);

		});
		Reset();
	}

	public override void ResetView(int index, GameObject view)
	{
		var item = GetItem(index);

		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_weaponbag01"), item.icon);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nubA1"), Localization.Get(item.ID));
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub12"), Localization.Get(item.ID + "tips"));
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub11"), item.price_count.ToString());
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_money02"), ShooterData.Instance.GetCostItemInfo(item.ID).icon);
		if (item.count >= 1) {
			GetViewComponent<UIWidget>(view, "special_item_nub11").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_money02").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_btn10").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_btn11").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_own").enabled = true;
		} else {
			GetViewComponent<UIWidget>(view, "special_item_nub11").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_money02").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_btn10").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_btn11").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_own").enabled = false;

			var btn = GetViewComponent<NGUIClick>(view, "special_item_btn10");
			// ResetView can run again on the same view, so old listeners are cleared before
			// OnBuyClick is added, which keeps one click from buying more than once. btn.obj
			// carries the item that OnBuyClick casts back.
			btn.ClearListener();
			btn.obj = item;
			btn.onClick += OnBuyClick;
		}
	}

	void Start()
	{
		Items = ShooterData.Instance.GetShopItemInfo();
	}
}
