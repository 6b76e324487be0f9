/*
 * Bridges platform callbacks from UnityHandler into game state. Awake subscribes four handlers and
 * OnDestroy removes the same four. OnClaim turns a JSON reward payload into item grants and a
 * toast. OnPurchaseSuccess maps a store id to a Bucks or Golds table row, credits it and logs
 * analytics. OnGetServerTime may open the daily reward screen, and OnHandle backs out of the quit
 * state when a full-screen view closes. The AAA PlayerPrefs key holds a purchase id: Start replays
 * it through OnPurchaseSuccess, and every purchase branch deletes it so a handled id is not
 * replayed on a later start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;

using static Dev;

public class ShooterUnityHandler : MonoBehaviour
{
	/// <summary>
	/// PlayerPrefs key read in Start as an int purchase id, where -1 means none is stored; each
	/// OnPurchaseSuccess branch deletes it.
	/// </summary>
	const string AAA = "AAA";

	/// <summary>
	/// Backing field for Instance; in this class only the Instance getter assigns it, by scene
	/// lookup.
	/// </summary>
	public static ShooterUnityHandler _instance;

	/// <summary>
	/// Payload strings OnClaim has already handled, so an identical string arriving again is
	/// ignored for the life of this component. The list lives only in memory and starts empty on
	/// each new instance.
	/// </summary>
	List<string> rewarded = new List<string>();

	/// <summary>
	/// Each subscription here has a matching removal in OnDestroy, so UnityHandler does not go on
	/// calling a destroyed component.
	/// </summary>
	void Awake()
	{
		UnityHandler.Instance.onHandle += OnHandle;
		UnityHandler.Instance.onPurchaseSuccess += OnPurchaseSuccess;
		UnityHandler.Instance.onGetServerTime += OnGetServerTime;
		UnityHandler.Instance.onClaim += OnClaim;
	}

	/// <summary>
	/// Expects d to be a JSON object mapping item keys to counts. For example, {"item01":"50"}
	/// calls UpdateItemInfo("Reward", "item01", 50, false, false) and toasts "Reward &lt;name&gt;
	/// x50 ". A null d throws on Clone, and that exception, like any other here, is only logged.
	/// </summary>
	public void OnClaim(string d)
	{
		try {
			var tmp = d.Clone() as string;
			// The payload is recorded before it is parsed. An empty string, or one that throws
			// partway, is therefore still marked as handled, and a later identical claim does
			// nothing. Items granted before a throw stay granted.
			if (!rewarded.Contains(tmp)) {
				rewarded.Add(tmp);
				if (!string.IsNullOrEmpty(tmp)) {
					Log.E(tmp);
					// The as cast yields null for JSON that is not an object, such as an array,
					// and the Keys access below then throws into the catch.
					var result = MiniJSON.Json.Deserialize(tmp) as Dictionary<string,object>;
					Log.E("1:" + tmp);
					string toastStr = "Reward ";
					// Each value goes through ToString and int.Parse, so both JSON numbers and
					// numeric strings work. Keys with no item info are skipped and left out of the
					// toast.
					foreach (var key in result.Keys) {
						int value = int.Parse(result[key].ToString());
						var info = ShooterData.Instance.GetItemInfo(key);
						if (info != null) {
							ShooterData.Instance.UpdateItemInfo("Reward", key, value, false, false);
							toastStr += string.Format("{0} x{1} ", info.name, value);
						}
					}
					Log.E("2:" + tmp);
					// The toast goes through UniRx's main-thread queue because UI calls must run
					// on Unity's main thread. toastStr is already complete when the lambda
					// captures it.
					MainThreadDispatcher.Post(() => {
						Jalrinor.Cs.SingletonScript<UIToaster>.Instance.Toast(toastStr);
					});
					Log.E("3:" + tmp);
				}
			}
		} catch (Exception ex) {
			Log.E(ex.ToString());
		}
	}

	void OnDestroy()
	{
		UnityHandler.Instance.onHandle -= OnHandle;
		UnityHandler.Instance.onPurchaseSuccess -= OnPurchaseSuccess;
		UnityHandler.Instance.onGetServerTime -= OnGetServerTime;
		UnityHandler.Instance.onClaim -= OnClaim;
	}

	/// <summary>
	/// FromServer decides from the server time whether the daily reward screen opens, and the UI
	/// moves on only when it returns true. If the main screen is current, its IsAvailable is set
	/// first, as ShopAdapter also does before calling Next.
	/// </summary>
	public void OnGetServerTime(long time)
	{
		if (ShooterDailyBonus.Instance.FromServer(time)) {
			if ("STATE_MAIN".Equals(Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.currentStateName)) {
				Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.currentState.IsAvailable = true;
			}
			Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Next("STATE_DAILYREWARD");
		}
	}

	/// <summary>
	/// Only onFullScreenClosed is handled, and only while the quit state is current, where Last
	/// steps back; every other message is ignored.
	/// </summary>
	void OnHandle(UnityHandler.Message message)
	{
		switch (message) {
		case UnityHandler.Message.onFullScreenClosed:
			if (Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.currentStateName == "STATE_QUIT") {
				Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Last();
			}
		    break;
		}
	}

	/// <summary>
	/// Ids 0 to 5 select Bucks rows 0 to 5 and credit item01. Ids 6 to 11 select Golds row id minus
	/// 6 and credit item02, so id 8 uses Golds row 2. Both tables must hold at least six rows, and
	/// other ids do nothing. Every branch runs the same order: credit the count, delete AAA, log
	/// the purchase, log a first purchase once per currency, clear tmp_open_type, then log the
	/// payment label.
	/// </summary>
	public void OnPurchaseSuccess(int id)
	{
		switch (id) {
		case 0:
			var b01 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Bucks>()[0];
			ShooterData.Instance.UpdateItemInfo("Buy", "item01", b01.count, true, true);
			// Deleting AAA right after crediting stops Start from replaying this id the next time
			// a ShooterUnityHandler starts.
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b01.price_dollars.ToString());
			// st_purchase_buck_first only ever goes from false to true here, so
			// First_Bucks_Purchased is sent for the first bucks purchase alone.
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b01.price_dollars.ToString());
			}
			// tmp_open_type is cleared only after both log calls have read it, so they report the
			// same value; clearing it earlier would send an empty string to them.
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + b01.price_dollars);
			break;
		case 1:
			var b02 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Bucks>()[1];
			ShooterData.Instance.UpdateItemInfo("Buy", "item01", b02.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b02.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b02.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + b02.price_dollars);
			break;
		case 2:
			var b03 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Bucks>()[2];
			ShooterData.Instance.UpdateItemInfo("Buy", "item01", b03.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b03.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b03.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + b03.price_dollars);
			break;
		case 3:
			var b04 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Bucks>()[3];
			ShooterData.Instance.UpdateItemInfo("Buy", "item01", b04.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b04.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b04.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + b04.price_dollars);
			break;
		case 4:
			var b05 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Bucks>()[4];
			ShooterData.Instance.UpdateItemInfo("Buy", "item01", b05.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b05.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b05.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + b05.price_dollars);
			break;
		case 5:
			var b06 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Bucks>()[5];
			ShooterData.Instance.UpdateItemInfo("Buy", "item01", b06.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b06.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_buck_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, b06.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + b06.price_dollars);
			break;
		// Gold ids start at 6, so id 6 maps to Golds row 0. Gold purchases keep their own
		// first-purchase flag, separate from the bucks one.
		case 6:
			var g07 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Golds>()[0];
			ShooterData.Instance.UpdateItemInfo("Buy", "item02", g07.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g07.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g07.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + g07.price_dollars);
			break;
		case 7:
			var g08 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Golds>()[1];
			ShooterData.Instance.UpdateItemInfo("Buy", "item02", g08.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g08.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g08.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + g08.price_dollars);
			break;
		case 8:
			var g09 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Golds>()[2];
			ShooterData.Instance.UpdateItemInfo("Buy", "item02", g09.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g09.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g09.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + g09.price_dollars);
			break;
		case 9:
			var g10 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Golds>()[3];
			ShooterData.Instance.UpdateItemInfo("Buy", "item02", g10.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g10.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g10.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + g10.price_dollars);
			break;
		case 10:
			var g11 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Golds>()[4];
			ShooterData.Instance.UpdateItemInfo("Buy", "item02", g11.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g11.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g11.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + g11.price_dollars);
			break;
		case 11:
			var g12 = ShooterData.Instance.SelectAll<Jalrinor.Excel.Golds>()[5];
			ShooterData.Instance.UpdateItemInfo("Buy", "item02", g12.count, true, true);
			PlayerPrefs.DeleteKey(AAA);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g12.price_dollars.ToString());
			if (!Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first) {
				Jalrinor.Cs.Singleton<GameContext>.Instance.st_purchase_gold_first = true;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.First_Golds_Purchased(Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type, Jalrinor.Cs.Singleton<GameContext>.Instance.st_install_day, Jalrinor.Cs.Singleton<GameContext>.Instance.st_mission_max, g12.price_dollars.ToString());
			}
			Jalrinor.Cs.Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + g12.price_dollars);
			break;
		}
	}

	/// <summary>
	/// A stored id of 0 or more is replayed; for example, 3 becomes OnPurchaseSuccess(3), which
	/// credits Bucks row 3. The default of -1 means nothing is pending.
	/// </summary>
	void Start()
	{
		int purchased = PlayerPrefs.GetInt(AAA, -1);
		if (purchased >= 0) {
			OnPurchaseSuccess(purchased);
		}
	}
	
	/// <summary>
	/// Finds the component in the scene on first use and caches it. While none exists it returns
	/// null and searches again on every call.
	/// </summary>
	public static ShooterUnityHandler Instance
	{
		get
		{
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(ShooterUnityHandler)) as ShooterUnityHandler;
			}
			return _instance;
		}
	}
	
}
