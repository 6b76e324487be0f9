/*
 * Fills a table of collection rows, each asking for four items in given amounts and offering one
 * reward item in exchange. Start loads every CollectionInfo row from ShooterData and activates the
 * table or grid. ResetView draws a row from the player's item counts and turns on the exchange
 * controls only when all four amounts are met. Clicking the exchange button calls OnExchange with
 * that row, which asks ShooterData to collect it and opens the reward dialog state through
 * ShooterUIManager from whichever callback runs.
 */
using Jalrinor.Excel;
using Jalrinor.Events;
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Tasks;

public class CollectionAdapter : AbsUITableListAdapter<global::Jalrinor.Excel.CollectionInfo>
{
    /// <summary>
    /// Click handler wired in ResetView; obj is the CollectionInfo that ResetView stored on the
    /// button, which is why the cast holds.
    /// </summary>
    private void OnExchange(GameObject go, object obj)
    {
        Jalrinor.Excel.CollectionInfo info = (Jalrinor.Excel.CollectionInfo)obj;
        // Success path: only the first reward in the list is shown, using its min value as the
        // amount and its item's icon.
        Action<List<RewardInfo>> succed = (results) =>
        {
            Jalrinor.Excel.RewardInfo rewardInfo = results[0];
            Jalrinor.Excel.ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(rewardInfo.ItemInfo_ID);

            // Both dialog buttons run the same action: float the icon and amount up from the
            // reward dialog button, then return to the previous UI state with Last.
            TipsDialog.Message message = new TipsDialog.Message(string.Empty, Localization.Get("LotteryReward"), "+" + rewardInfo.min, Localization.Get("Collect_"), itemInfo.icon, delegate
            {
                Jalrinor.Cs.SingletonScript<UIBallon>.Instance.Show_Change(GameObjectPool.Instance.Find("reward_dialog_btn01").transform.position, itemInfo.icon, "+" + rewardInfo.min, new Vector3(0, 100, 0), new Vector3(0, 0, 0), 0.75f);

                Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Last();
            }, delegate
            {
                Jalrinor.Cs.SingletonScript<UIBallon>.Instance.Show_Change(GameObjectPool.Instance.Find("reward_dialog_btn01").transform.position, itemInfo.icon, "+" + rewardInfo.min, new Vector3(0, 100, 0), new Vector3(0, 0, 0), 0.75f);

                Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Last();
            }, false);
            Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Next("STATE_REWARD", message);
        };
        // Takes an item and a count directly instead of a reward list, and shows the same reward
        // dialog built from them.
        Action<ItemInfo, int> failed = (itemInfo, count) =>
        {
            TipsDialog.Message message = new TipsDialog.Message(string.Empty, Localization.Get("LotteryReward"), "+" + count, Localization.Get("Collect_"), itemInfo.icon, delegate
            {
                Jalrinor.Cs.SingletonScript<UIBallon>.Instance.Show_Change(GameObjectPool.Instance.Find("reward_dialog_btn01").transform.position, itemInfo.icon, "+" + count, new Vector3(0, 100, 0), new Vector3(0, 0, 0), 0.75f);

                Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Last();
            }, delegate
            {
                Jalrinor.Cs.SingletonScript<UIBallon>.Instance.Show_Change(GameObjectPool.Instance.Find("reward_dialog_btn01").transform.position, itemInfo.icon, "+" + count, new Vector3(0, 100, 0), new Vector3(0, 0, 0), 0.75f);

                Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Last();
            }, false);
            Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Next("STATE_REWARD", message);
        };

        // ShooterData.Collect decides which callback runs; the adapter's Reset follows right after
        // that call returns.
        ShooterData.Instance.Collect(info, succed, failed);
        Reset();
    }

    public override void Reset()
    {
        base.Reset();
    }

    /// <summary>
    /// Draws one row: each required item's label reads owned/required, e.g. owning 3 of 5 gives
    /// "3/5" in red, while 5 or more of 5 turns it white.
    /// </summary>
    public override void ResetView(int index, GameObject view)
    {
        Jalrinor.Excel.CollectionInfo info = GetItem(index);
        Jalrinor.Excel.ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(info.item_id);
        
        // The four collection slots map in order to the labels nub300 to nub303 and the sprites
        // card00 to card03.
        Jalrinor.Excel.ItemInfo itemInfo_01 = ShooterData.Instance.GetItemInfo(info.collection_01);
        Jalrinor.Excel.ItemInfo itemInfo_02 = ShooterData.Instance.GetItemInfo(info.collection_02);
        Jalrinor.Excel.ItemInfo itemInfo_03 = ShooterData.Instance.GetItemInfo(info.collection_03);
        Jalrinor.Excel.ItemInfo itemInfo_04 = ShooterData.Instance.GetItemInfo(info.collection_04);

        GetViewComponent<UILabel>(view, "card_01_nub300").text = itemInfo_01.count + "/" + info.collection_01_count;
        GetViewComponent<UILabel>(view, "card_01_nub301").text = itemInfo_02.count + "/" + info.collection_02_count;
        GetViewComponent<UILabel>(view, "card_01_nub302").text = itemInfo_03.count + "/" + info.collection_03_count;
        GetViewComponent<UILabel>(view, "card_01_nub303").text = itemInfo_04.count + "/" + info.collection_04_count;

        NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "card_01_card00"), itemInfo_01.icon, true);
        NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "card_01_card01"), itemInfo_02.icon, true);
        NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "card_01_card02"), itemInfo_03.icon, true);
        NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "card_01_card03"), itemInfo_04.icon, true);

        NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "card_01_item01"), info.item_icon, true);

        // The reward count is prefixed with X, e.g. "X2" for an item_count of 2.
        GetViewComponent<UILabel>(view, "card_01_nub12").text = "X" + info.item_count;

        if (itemInfo_01.count >= info.collection_01_count)
        {
			GetViewComponent<UILabel>(view, "card_01_nub300").color = Color.white;
        }
        else
        {
			GetViewComponent<UILabel>(view, "card_01_nub300").color = Color.red;
        }

        if (itemInfo_02.count >= info.collection_02_count)
        {
			GetViewComponent<UILabel>(view, "card_01_nub301").color = Color.white;
        }
        else
        {
			GetViewComponent<UILabel>(view, "card_01_nub301").color = Color.red;
        }

        if (itemInfo_03.count >= info.collection_03_count)
        {
			GetViewComponent<UILabel>(view, "card_01_nub302").color = Color.white;
        }
        else
        {
			GetViewComponent<UILabel>(view, "card_01_nub302").color = Color.red;
        }

        if (itemInfo_04.count >= info.collection_04_count)
        {
			GetViewComponent<UILabel>(view, "card_01_nub303").color = Color.white;
        }
        else
        {
			GetViewComponent<UILabel>(view, "card_01_nub303").color = Color.red;
        }

        // Exchange is possible only when all four slots are met; then btn02 and btnexchange01 are
        // shown and btn06 and btnexchange02 hidden, and the reverse otherwise.
        if (
            itemInfo_01.count >= info.collection_01_count &&
            itemInfo_02.count >= info.collection_02_count &&
            itemInfo_03.count >= info.collection_03_count &&
            itemInfo_04.count >= info.collection_04_count)
        {

			GetViewComponent<UIWidget>(view, "card_01_btn02").enabled = true;
			GetViewComponent<UIWidget>(view, "card_01_btn06").enabled = false;
			GetViewComponent<UIWidget>(view, "card_01_btnexchange01").enabled = true;
			GetViewComponent<UIWidget>(view, "card_01_btnexchange02").enabled = false;
        }
        else
        {
			GetViewComponent<UIWidget>(view, "card_01_btn02").enabled = false;
			GetViewComponent<UIWidget>(view, "card_01_btn06").enabled = true;
			GetViewComponent<UIWidget>(view, "card_01_btnexchange01").enabled = false;
			GetViewComponent<UIWidget>(view, "card_01_btnexchange02").enabled = true;
        }

		// ClearListener runs before OnExchange is added because ResetView can run again on the
		// same view, and each run would otherwise add one more handler, so a single click would
		// fire several exchanges.
		NGUIClick click = GetViewComponent<NGUIClick>(view,"card_01_btn02");
		click.ClearListener();
		// The row is stored on the button so OnExchange receives it as obj.
		click.obj = info;
		click.onClick +=OnExchange;

    }

    void Start()
    {
        // Every CollectionInfo row becomes an item; uiTable is activated with all its children
        // when assigned, otherwise UIGrid is.
        Items = ShooterData.Instance.SelectAll<Jalrinor.Excel.CollectionInfo>();

        if (uiTable != null)
        {
            uiTable.gameObject.SetActiveRecursively(true);
        }
        else
        {
            UIGrid.gameObject.SetActiveRecursively(true);
        }
    }
}
