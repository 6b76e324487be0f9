/*
 * Drives a lottery wheel with three ways to spin. A paid spin buys payRoll through BuyItemInfo, a
 * free spin spends one freeRoll, and a collection spin spends one of each of four collection
 * pieces. Each path refreshes the labels, shows the slyder_black overlay and calls Roll. Roll
 * draws and grants a reward from the table for that spin type (RewardKey_03, 04 or 05), turns
 * UISlyder to the winning index, and on arrival opens the reward dialog. BgTimer events for
 * FREE_ROLL refresh the panel, and Update shows the free-roll countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class SlyderAdapter : MonoBehaviour
{
	[Serializable]
	public class CollectionRollView
	{
		public UISprite icon;

		public UILabel label;
	}

	[Serializable]
	public class RewardView
	{
		public UISprite icon;

		public UILabel label;
	}

	public UISprite payIcon;

	public UILabel payLabel;

	public UILabel freeLabel;

	public UILabel freeTime;

	public UILabel freePlay;

	public UILabel collectionPlay;

	public List<SlyderAdapter.CollectionRollView> collectionRollViews;

	public List<SlyderAdapter.RewardView> rewardViews;

	public NGUIClick payRollBtn;

	public NGUIClick freeRollBtn;

	public NGUIClick collectionRollBtn;

	/// <summary>
	/// True from the start of Roll until the wheel's Goto callback runs OnFinish.
	/// </summary>
	public bool isRunning;

	private ItemInfo freeRoll;

	private TimeSpan ts;

	/// <summary>
	/// Collection pieces from ShooterData. The code reads entries 0 to 3, and a collection spin
	/// costs one of each.
	/// </summary>
	private List<ItemInfo> collectionRoll;

	private ItemInfo payRoll;

	private ItemInfo payRollPrice;

	/// <summary>
	/// The null check guards only the list itself. All four pieces need a count of at least 1,
	/// matching the cost of 1 passed in UpdateInfo.
	/// </summary>
	private bool IsCollectionRollAvailable()
	{
		return this.collectionRoll != null && (this.collectionRoll[0].count >= 1 && this.collectionRoll[1].count >= 1 && this.collectionRoll[2].count >= 1 && this.collectionRoll[3].count >= 1);
	}

	private bool IsFreeRollAvailable()
	{
		return this.freeRoll != null && this.freeRoll.count >= 1;
	}

	private void OnCollectionRoll(GameObject go, object obj)
	{
		// Counts are decremented on the shared ItemInfo objects first, then each one is saved with
		// a delta of 0. UpdateInfo then refreshes the labels before the overlay appears and the
		// wheel spins.
		if (this.collectionRoll[0].count >= 1 && this.collectionRoll[1].count >= 1 && this.collectionRoll[2].count >= 1 && this.collectionRoll[3].count >= 1)
		{
			ItemInfo firstPiece = this.collectionRoll[0];
			firstPiece.count--;
			ItemInfo secondPiece = this.collectionRoll[1];
			secondPiece.count--;
			ItemInfo thirdPiece = this.collectionRoll[2];
			thirdPiece.count--;
			ItemInfo fourthPiece = this.collectionRoll[3];
			fourthPiece.count--;
			ShooterData.Instance.UpdateItemInfo("Lottery", this.collectionRoll[0], 0, true, true);
			ShooterData.Instance.UpdateItemInfo("Lottery", this.collectionRoll[1], 0, true, true);
			ShooterData.Instance.UpdateItemInfo("Lottery", this.collectionRoll[2], 0, true, true);
			ShooterData.Instance.UpdateItemInfo("Lottery", this.collectionRoll[3], 0, true, true);
			this.UpdateInfo();
			this.OnStart();
			this.Roll("RewardKey_05");
			Singleton<FlurryLogger>.Instance.Lottery("Lottery Collection");
		}
	}

	private void OnDestroy()
	{
		// Removes the listener that Start registered, so the event manager stops calling into this
		// component once it is destroyed.
		Jalrinor.Events.EventManager.Instance.Unregister<BgTimer.BgTimerItem>(new Action<BgTimer.BgTimerItem>(this.OnFreeRoll));
	}

	/// <summary>
	/// Reached through the UISlyder.Goto callback. It hides the overlay and re-reads counts so the
	/// buttons reflect the spent spin.
	/// </summary>
	private void OnFinish()
	{
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_lottery");
		this.isRunning = false;
		GameObjectPool.Instance.Find("slyder_black").SetActiveRecursively(false);
		this.UpdateInfo();
	}

	/// <summary>
	/// Timer-event overload, as opposed to the click overload below. It reacts only to the
	/// FREE_ROLL session and refreshes the panel after a 0.5-second delay.
	/// </summary>
	private void OnFreeRoll(BgTimer.BgTimerItem bgTimerItem)
	{
		if ("FREE_ROLL".Equals(bgTimerItem.session))
		{
			SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
			{
				this.UpdateInfo();
			}, 0.5f);
		}
	}

	private void OnFreeRoll(GameObject go, object obj)
	{
		// A spin that uses the last free roll calls FreeRollManager.Trigger first. The -1 is
		// applied through UpdateItemInfo only after Roll has started, so the label shows the old
		// count until OnFinish refreshes it.
		if (this.freeRoll.count > 0)
		{
			if (this.freeRoll.count == 1)
			{
				SingletonScript<FreeRollManager>.Instance.Trigger();
			}
			this.UpdateInfo();
			this.OnStart();
			this.Roll("RewardKey_04");
			ShooterData.Instance.UpdateItemInfo("Lottery", this.freeRoll, -1, true, true);
			Singleton<FlurryLogger>.Instance.Lottery("Lottery Free");
		}
	}

	private void OnPayRoll(GameObject go, object obj)
	{
		// The spin runs inside the purchase delegate, so it happens only when BuyItemInfo invokes
		// that callback.
		ShooterData.Instance.BuyItemInfo(this.payRoll, 1, delegate(ItemInfo info)
		{
			this.UpdateInfo();
			this.OnStart();
			this.Roll("RewardKey_03");
			Singleton<FlurryLogger>.Instance.Lottery("Lottery Pay");
		}, null);
	}

	private void OnStart()
	{
		GameObjectPool.Instance.Find("slyder_black").SetActiveRecursively(true);
	}

	/// <summary>
	/// Draws rewards from the table for rewardKey and grants every reward drawn. It returns the
	/// index of the last pick and passes that reward out through rewardInfo. The sample field of
	/// the first entry sets the draw count for the whole table. When sample is 0, nothing is drawn,
	/// the result is 0 and rewardInfo stays null. The outer loop runs once, because rounds is 1.
	/// </summary>
	private int Random(string rewardKey, out RewardInfo rewardInfo)
	{
		int result = 0;
		rewardInfo = null;
		List<RewardInfo> rewardInfos = ShooterData.Instance.GetRewardInfos(rewardKey);
		List<RewardInfo> picked = new List<RewardInfo>();
		int totalWeight = 0;
		int rounds = 1;
		for (int i = 0; i < rewardInfos.Count; i++)
		{
			totalWeight += rewardInfos[i].weight;
		}
		for (int j = 0; j < rounds; j++)
		{
			int remainingWeight = totalWeight;
			int sample = rewardInfos[0].sample;
			if (sample > 0)
			{
				for (int k = 0; k < sample; k++)
				{
					// With weights [10, 20, 30], roll is in 0..59. For roll = 25, the first entry
					// fails (10 < 25) and roll drops to 15, then the second entry passes (20 ≥
					// 15), giving index 1.
					int roll = UnityEngine.Random.Range(0, remainingWeight);
					for (int l = 0; l < rewardInfos.Count; l++)
					{
						RewardInfo candidate = rewardInfos[l];
						if (candidate.weight >= roll)
						{
							result = l;
							rewardInfo = candidate;
							picked.Add(candidate);
							break;
						}
						roll -= candidate.weight;
					}
				}
			}
			else if (sample < 0)
			{
				// A negative sample draws −sample times without replacement, scanning from the end
				// of the list. Each winner is removed from rewardInfos and its weight is taken out
				// of remainingWeight before the next roll.
				for (int m = 0; m > sample; m--)
				{
					int roll = UnityEngine.Random.Range(0, remainingWeight);
					for (int n = rewardInfos.Count - 1; n >= 0; n--)
					{
						RewardInfo candidate = rewardInfos[n];
						if (candidate.weight >= roll)
						{
							result = n;
							rewardInfo = candidate;
							picked.Add(candidate);
							rewardInfos.Remove(candidate);
							remainingWeight -= candidate.weight;
							break;
						}
						roll -= candidate.weight;
					}
				}
			}
		}
		for (int index = 0; index < picked.Count; index++)
		{
			RewardInfo reward = picked[index];
			// Range(min, max) on ints excludes max; the popup shows the amount granted.
			reward.rewardCount = UnityEngine.Random.Range(reward.min, reward.max);
			ShooterData.Instance.UpdateItemInfo("Lottery", reward.ItemInfo_ID, reward.rewardCount, true, !reward.ItemInfo_ID.Equals("item03"));
		}
		return result;
	}

	private void Roll(string rewardKey)
	{
		// The reward is drawn and granted here, before the wheel moves. The dialog's amount comes
		// from the rewardCount that Random stored on the drawn RewardInfo.
		SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_lottery", false);
		this.isRunning = true;
		RewardInfo rewardInfo = null;
		int index = this.Random(rewardKey, out rewardInfo);
		GameObjectPool.Instance.FindComponent<UISlyder>("UISlyder").Goto(index, delegate
		{
			this.OnFinish();
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup1", false);
			ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(rewardInfo.ItemInfo_ID);
			object[] messages = new object[]
			{
				new TipsDialog.Message(string.Empty, Localization.Get("SlyderTitle"), "+" + rewardInfo.rewardCount, Localization.Get("SlyderBtn"), itemInfo.icon, delegate
				{
					SingletonScript<UIBallon>.Instance.Show_Change(GameObjectPool.Instance.Find("reward_dialog_btn01").transform.position, itemInfo.icon, "+" + rewardInfo.rewardCount, new Vector3(0f, 100f, 0f), new Vector3(0f, 0f, 0f), 0.75f);
					SingletonScript<ShooterUIManager>.Instance.Last(new object[0]);
				}, delegate
				{
					SingletonScript<UIBallon>.Instance.Show_Change(GameObjectPool.Instance.Find("reward_dialog_btn01").transform.position, itemInfo.icon, "+" + rewardInfo.rewardCount, new Vector3(0f, 100f, 0f), new Vector3(0f, 0f, 0f), 0.75f);
					SingletonScript<ShooterUIManager>.Instance.Last(new object[0]);
				}, false)
			};
			SingletonScript<ShooterUIManager>.Instance.Next("STATE_REWARD", messages);
		});
		// The spin counter is raised as soon as the wheel starts, not when it stops.
		GameContext gameContext = Singleton<GameContext>.Instance;
		gameContext.st_lottery_spin++;
	}

	private void Start()
	{
		// Registers for BgTimer events, then fills the labels before wiring the buttons. The
		// reward views show the RewardKey_03 table in order, so rewardViews needs at least as many
		// entries as that table.
		Jalrinor.Events.EventManager.Instance.Register<BgTimer.BgTimerItem>(new Action<BgTimer.BgTimerItem>(this.OnFreeRoll));
		this.UpdateInfo();
		this.payRollBtn.onClick += new NGUIClick.OnClick(this.OnPayRoll);
		this.freeRollBtn.onClick += new NGUIClick.OnClick(this.OnFreeRoll);
		this.collectionRollBtn.onClick += new NGUIClick.OnClick(this.OnCollectionRoll);
		List<RewardInfo> rewardInfos = ShooterData.Instance.GetRewardInfos("RewardKey_03");
		for (int i = 0; i < rewardInfos.Count; i++)
		{
			this.UpdateReward(this.rewardViews[i], rewardInfos[i]);
		}
	}

	private void Update()
	{
		if (SingletonScript<FreeRollManager>.Instance.item != null && SingletonScript<FreeRollManager>.Instance.item.session.Equals("FREE_ROLL"))
		{
			// The countdown is rebuilt from hours, minutes and seconds alone, which drops whole
			// days and fractions. For example, 1 day 2:03:04.5 remaining displays as 02:03:04.
			this.ts = SingletonScript<FreeRollManager>.Instance.item.time - DateTime.UtcNow;
			this.ts = new TimeSpan(this.ts.Hours, this.ts.Minutes, this.ts.Seconds);
			this.freeTime.text = this.ts.ToString();
		}
		else
		{
			// The label is cleared when no FREE_ROLL item is pending.
			this.freeTime.text = null;
		}
	}

	private void UpdateCollectionRoll(SlyderAdapter.CollectionRollView collectionRollView, ItemInfo itemInfo, int cost)
	{
		NGUIRes.SetIcon(collectionRollView.icon, itemInfo.icon, true);
		// The label reads "owned/cost" and turns red when owned < cost. For example, 0 owned at a
		// cost of 1 shows "0/1" in red.
		NGUIRes.SetText(collectionRollView.label, itemInfo.count + "/" + cost);
		NGUIRes.SetColor(collectionRollView.label, (cost <= itemInfo.count) ? Color.white : Color.red);
	}

	private void UpdateInfo()
	{
		// Re-reads every roll item from ShooterData, so the click handlers act on fresh objects.
		// payRoll.price is an item ID naming the currency shown next to the price.
		this.freeRoll = ShooterData.Instance.GetFreeRoll();
		this.payRoll = ShooterData.Instance.GetGoldRoll();
		this.payRollPrice = ShooterData.Instance.GetItemInfo(this.payRoll.price);
		this.collectionRoll = ShooterData.Instance.GetCollectionRoll();
		NGUIRes.SetIcon(this.payIcon, this.payRollPrice.icon, true);
		NGUIRes.SetText(this.payLabel, this.payRoll.price_count.ToString());
		this.freeLabel.text = Localization.Get("Dailyfreetimes") + this.freeRoll.count;
		this.UpdateCollectionRoll(this.collectionRollViews[0], this.collectionRoll[0], 1);
		this.UpdateCollectionRoll(this.collectionRollViews[1], this.collectionRoll[1], 1);
		this.UpdateCollectionRoll(this.collectionRollViews[2], this.collectionRoll[2], 1);
		this.UpdateCollectionRoll(this.collectionRollViews[3], this.collectionRoll[3], 1);
		// Availability only changes color and the pulsing tween. The free and collection buttons
		// stay clickable, and their handlers repeat the count checks themselves.
		if (this.IsFreeRollAvailable())
		{
			this.freePlay.GetComponent<TweenScale>().enabled = true;
			this.freePlay.color = Color.white;
			this.freeRollBtn.GetComponent<UISprite>().color = Color.white;
		}
		else
		{
			this.freePlay.GetComponent<TweenScale>().enabled = false;
			this.freePlay.color = Color.gray;
			this.freeRollBtn.GetComponent<UISprite>().color = Color.gray;
		}
		if (this.IsCollectionRollAvailable())
		{
			this.collectionPlay.GetComponent<TweenScale>().enabled = true;
			this.collectionPlay.color = Color.white;
			this.collectionRollBtn.GetComponent<UISprite>().color = Color.white;
		}
		else
		{
			this.collectionPlay.GetComponent<TweenScale>().enabled = false;
			this.collectionPlay.color = Color.gray;
			this.collectionRollBtn.GetComponent<UISprite>().color = Color.gray;
		}
	}

	private void UpdateReward(SlyderAdapter.RewardView rewardView, RewardInfo rewardInfo)
	{
		ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(rewardInfo.ItemInfo_ID);
		NGUIRes.SetIcon(rewardView.icon, itemInfo.icon, true);
		// MakePixelPerfect is called after SetIcon, so the widget takes the size of the newly
		// assigned sprite.
		rewardView.icon.MakePixelPerfect();
		NGUIRes.SetText(rewardView.label, rewardInfo.name);
	}
}
