/*
 * Routes clicks on the main menu and its related screens to UI state changes, queued tasks and
 * item updates, choosing by the name of the clicked NGUI object. Awake registers a listener for
 * item-info events, and OnDestroy unregisters it. When an item runs short, that listener sends the
 * player to a screen where more can be bought or earned. OnHandleAction drops clicks while
 * canClick is false or within half a second of the last accepted click, and logs any exception
 * instead of letting it escape. The static CheckReward shows a weekly prize dialog, and its
 * collect button credits the items locally before telling the server.
 */
using System;
using System.Linq;
using com.veltevia.gameserver.shooter;
using static Dev;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using Jalrinor.UI;
using UnityEngine;
using Object = UnityEngine.Object;

public class MainUIHandler : ShooterUIHandler
{
	/// <summary>
	/// While false, OnHandleAction ignores every click and returns false straight away.
	/// </summary>
	public bool canClick = true;

	/// <summary>
	/// Time.realtimeSinceStartup of the last accepted click, used for the half-second throttle.
	/// </summary>
	private float lastAction;

	public override void Awake()
	{
		base.Awake();
		// The listener sends the player to a purchase or acquisition screen when an item is short,
		// and OnDestroy unregisters the same method.
		EventManager.Instance.Register(new Action<ShooterData.ItemInfoEvent>(OnItemInfoEvent));
	}

	public override void BackState()
	{
		base.BackState();
	}

	public static void CheckReward(ShooterResponse response)
	{
		// Nothing happens unless the response exists, reports rewards and carries a reward list.
		if (response != null && response.HasRewards && response.Rewards != null)
		{
			SingletonScript<ShooterUIManager>.Instance.currentState.IsAvailable = true;
			GameObjectPool.Instance.FindComponent<PvpRewardedAdapter> ("PvpRewardedAdapter").Items = response.Rewards.RewardList.ToList();
			// The items are assigned first so that Reset redraws the adapter with the new list.
			GameObjectPool.Instance.FindComponent<PvpRewardedAdapter> ("PvpRewardedAdapter").Reset();
			// The rank is zero-based, so a RewardRank of 0 shows as "#1".
			SingletonScript<ShooterUIManager>.Instance.Next("STATE_PVP_REWARDED", new TipsDialog.Message(string.Empty, string.Format("Weekly Prize Winner\n[00ff00]Rank:  #{0}[-]", response.RewardRank+1), string.Empty, "COLLECT", delegate
			                                                                                         {
				for(int i = 0; i < response.Rewards.RewardList.Count; i++)
				{
					var reward = response.Rewards.RewardList[i];
					switch(reward.ItemId)
					{
					// Medal and score entries are skipped here and never go through
					// UpdateItemInfo.
					case "medal":
					case "score":
						continue;
					}
					ShooterData.Instance.UpdateItemInfo("Reward", reward.ItemId, reward.ItemCount, true, false);
				}

				Action<ShooterResponse> onRewarded = response1 => { SingletonScript<ShooterUIManager>.Instance.Next("STATE_PVP"); };
				// The Rewarded request runs through the network state, and the callback returns to
				// STATE_PVP once the response arrives.
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_NET", ShooterClientPool.Instance.Rewarded(), onRewarded);
			}, null, false));
		}
	}

	void OnDestroy()
	{
		EventManager.Instance.Unregister(new Action<ShooterData.ItemInfoEvent>(OnItemInfoEvent));
	}

	public override bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
	{
		if(!canClick) return false;
		// lastAction changes only for accepted clicks, so clicks at 10.0 s and 10.3 s after
		// startup let the first through and drop the second, and a click at 10.5 s passes.
		if(Time.realtimeSinceStartup - lastAction < 0.5f) return false;
		lastAction = Time.realtimeSinceStartup;

		var ret = false;

		try
		{
			// If uiEvent is not an NGUIClick, the cast throws and the catch below logs the error.
			switch(((NGUIClick)uiEvent).gameObject.name)
			{
			case "mainmenu_01_mission01":
				ChangeState("STATE_LEVEL");
				break;
			case "mainmenu_01_btn01":
				ChangeState("STATE_SETTING");
				break;
			case "mainmenu_01_btn04":
				Singleton<GameContext>.Instance.setting_moregames = false;
				break;
			case "mainmenu_01_btn06":
			{
				// The player name is set to a fixed placeholder before the PVP screen opens.
				Singleton<GameContext>.Instance.player_name = "guest_name";
				ChangeState("STATE_PVP");
				Singleton<FlurryLogger>.Instance.PVP_Pressed();
				break;
			}
			case "pvp_name_inputframe01":
                Submit(new NameInputTask("pvp_name_txt104"));
				break;
			case "pvp_pvprefreshButton":
			{
				ChangeState("STATE_PVP");
				break;
			}
			case "mainmenu_01_frame20":
			case "slyder_01_frame20":
			case "level_01_frame20":
			case "ready_01_frame20":
			case "special_01_frame20":
			case "weapon_01_frame20":
			case "pvp_01_frame20":
			{
				var itemInfo = ShooterData.Instance.GetEnergyInfo();
				// The energy screen opens only while energy is below its limit, otherwise a toast
				// reports it full.
				if(itemInfo.count < itemInfo.count_limit)
				{
					ChangeState("STATE_ENERGY");
				}
				else
				{
					SingletonScript<UIToaster>.Instance.Toast("Full Of Energy");
				}
				break;
			}
			case "mainmenu_01_frame21":
			case "slyder_01_frame21":
			case "level_01_frame21":
			case "ready_01_frame21":
			case "special_01_frame21":
			case "weapon_01_frame21":
			case "pvp_01_frame21":
				// The frame21 buttons on every screen are accepted but do nothing.
				break;
			case "mainmenu_01_frame22":
			case "slyder_01_frame22":
			case "level_01_frame22":
			case "ready_01_frame22":
			case "special_01_frame22":
			case "weapon_01_frame22":
			case "pvp_01_frame22":
			{
				ChangeState("STATE_CASH");
				break;
			}
			case "mainmenu_01_btn02":
				ChangeState("STATE_SLYDER");
				break;
			case "mainmenu_01_btn10":
				ChangeState("STATE_DAILYCHALLENGE");
				break;
			case "mainmenu_01_btn11":
				ChangeState("STATE_ACHIEVEMENT");
				break;
			case "mainmenu_01_btn12":
				ChangeState("STATE_DAILYREWARD");
				break;
			case "mainmenu_01_btn13":
				ChangeState("STATE_CARD");
				break;
			case "mainmenu_01_btn03":
				ChangeState("STATE_SHOP");
				Singleton<GameContext>.Instance.setting_shop = false;
				break;
			case "pvp_rename":
                // The confirm delegate does the rename and the cancel delegate only goes back.
                ChangeState("STATE_NAME_COST", new TipsDialog.Message(string.Empty, string.Empty, string.Empty, string.Empty, delegate
			                                                                                          {
					var nameText = GameObjectPool.Instance.FindComponent<UILabel>("pvp_name_txt105");
					// A rename needs at least 500 of item01, and exactly 500 is taken on success.
					if(ShooterData.Instance.GetItemInfo("item01").count >= 500)
					{
						if(nameText != null && string.IsNullOrEmpty(nameText.text))
						{
							SingletonScript<UIToaster>.Instance.Toast("Name can not be null!");
						}
						else
						{
							// Names longer than 20 characters are rejected, and a name of exactly
							// 20 is accepted.
							if(nameText != null && nameText.text.Length > 20)
							{
								SingletonScript<UIToaster>.Instance.Toast("Limited 20 characters(only A-Z,0-9)");
							}
							else
							{
								Singleton<GameContext>.Instance.player_name = nameText.text;
								ShooterData.Instance.UpdateItemInfo("Use", "item01", -500);
								// The cost dialog is closed before moving to the network state.
								BackState();
								Action<ShooterResponse> onUserUpdated = response => { ChangeState("STATE_PVP"); };
								// The new name goes to the server, and the PVP screen reopens once
								// the response arrives.
								ChangeState("STATE_NET", ShooterClientPool.Instance.AddOrUpdateUser(nameText.text), onUserUpdated);
								Singleton<FlurryLogger>.Instance.Change_name();
							}
						}
					}
					else
					{
						var itemInfo = new ItemInfo()
						{
							price = "item01",
						};
						// OnItemInfoEvent picks up this NotEnough event and opens STATE_CASH
						// because the price is item01.
						EventManager.Instance.Post(new ShooterData.ItemInfoEvent(itemInfo, ShooterData.ItemInfoEvent.Type.NotEnough));
					}
				}, delegate
			                                                                                          {
					BackState();
				}, true));
				break;
			case "pvp_pvpshopButton":
				ChangeState("STATE_PVP_SHOP");
				break;
			case "pvp_pvprewardButton":
				ChangeState("STATE_PVP_PRIZE");
				break;
			case "level_01_btn01":
			case "weapon_01_btn01":
			case "ready_01_btn01":
			case "special_01_btn01":
			case "setting_01_close01":
			case "dailychanllenge_01_close01":
			case "dailyreward_01_close01":
			case "achievenment_01_close01":
			case "shop_01_close01":
			case "slyder_01_btn01":
			case "card_01_close01":
			case "missiondialog_close01":
			case "pvp_01_btn01":
			case "pvpshop_01_close01":
			case "weeklyprize_01_close01":
			case "credit_dialog_close01":
				BackState();
				break;
			case "energy_01_close01":
				BackState();
				break;
			case "level_01_btn51":
				Submit(new UIMissionGroupNext(true));
				break;
			case "level_01_btn52":
				Submit(new UIMissionGroupNext(false));
				break;
			case "weapon_01_btn51":
				Submit(new UIWeaponGoNext(true));
				break;
			case "weapon_01_btn52":
				Submit(new UIWeaponGoNext(false));
				break;
			case "mainmenu_01_btn05":
			case "ready_01_btn05":
			case "ready_01_gunneed02":
			case "ready_01_gunneed03":
			{
				// The click's payload must be a WeaponInfo, and it is passed on to the weapon
				// screen.
				var wi = (WeaponInfo)((NGUIClick)uiEvent).obj;
				ChangeState("STATE_WEAPON", new object[]{wi});
				break;
			}
			case "mainmenu_01_special_01":
			case "mainmenu_01_special_txt01":
			{
				var weaponInfo = ShooterData.Instance.GetSpecialSaleWeapon();
				ChangeState("STATE_SPECIALSALE", new object[]{weaponInfo});
				break;
			}
			case "ready_01_start01":
			{
				var param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
				Submit(new UIStartMissionCheck(param));
				break;
			}
			case "mainmenu_01_change01":
			case "ready_01_change01":
				Submit(new UIWeaponSwap());
				break;
			case "weapon_01_btn31current":
			case "weapon_01_btn31":
			{
				var wl=GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
				// Part views are shown only for weapons the player owns.
				if(!wl.GetCurrent().isOwned){
					break;
				}
				var goWeapon = wl.gameObjects[wl.currentIndex];
				var goCamera = goWeapon.transform.Find("Weapon/Camera_All");
				// The parent panel picks the part. Panels 51 to 54 set attack, critical, reload
				// and accuracy, with offsets of 0, 1, 2 and 3 along z, and any other parent resets
				// to the whole-weapon view.
				switch(((NGUIClick)uiEvent).transform.parent.name)
				{
				case "weapon_01_panel51":
					goCamera = goWeapon.transform.Find("Weapon/Camera_GongJi");
					wl.positionOffset = Vector3.zero;
					wl.eulerOffset = Vector3.zero;
					wl.currentPart = "PART_ATT";
					break;
				case "weapon_01_panel52":
					goCamera = goWeapon.transform.Find("Weapon/Camera_BaoJi");
					wl.positionOffset = new Vector3(0, 0, 1);
					wl.eulerOffset = new Vector3(0, 0, 1);
					wl.currentPart = "PART_CRI";
					break;
				case "weapon_01_panel53":
					goCamera = goWeapon.transform.Find("Weapon/Camera_Danjia");
					wl.positionOffset = new Vector3(0, 0, 1)*2;
					wl.eulerOffset = new Vector3(0, 0, 1)*2;
					wl.currentPart = "PART_RLD";
					break;
				case "weapon_01_panel54":
					goCamera = goWeapon.transform.Find("Weapon/Camera_Jingzhun");
					wl.positionOffset = new Vector3(0, 0, 1)*3;
					wl.eulerOffset = new Vector3(0, 0, 1)*3;
					wl.currentPart = "PART_ACC";
					break;
				default:
					goCamera = goWeapon.transform.Find("Weapon/Camera_All");
					wl.positionOffset = Vector3.zero;
					wl.eulerOffset = Vector3.zero;
					wl.currentPart = string.Empty;
					break;
				}
				// The UI camera moves toward the chosen part camera over 0.5 seconds.
				Submit(new GotoTask(wl.goCamera.transform, goCamera, 0.5f));

				// UpdateInfo runs after currentPart changes so the display matches the new part.
				wl.UpdateInfo();
				break;
			}
			case "weapon_01_btn10":
			{
				var wl=GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
				var weaponInfo = wl.GetCurrent();
				// The upgrade applies to whichever part was last chosen through the panels above.
				SingletonScript<WeaponAssembler>.Instance.UpdateWeapon(weaponInfo, wl.currentPart);
				wl.UpdateInfo();
				break;
			}
			case "weapon_01_btn10option":
			{
				var wl=GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
				var weaponInfo = wl.GetCurrent();
				SingletonScript<WeaponAssembler>.Instance.UpdateWeaponOption(weaponInfo, wl.currentPart);
				wl.UpdateInfo();
				break;
			}
			case "weapon_01_btn11":
			{
				SingletonScript<WeaponAssembler>.Instance.DeliveryNow();
				var wl=GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
				// The list is rebuilt around the current weapon after delivery.
				wl.Reset(wl.GetCurrent());
				break;
			}
			case "weapon_01_label01":
			case "level_01_label21":
			case "level_01_star01":
			case "energy_01_btn11":
			case "energy_01_btn12":
				break;
			case "quitgame_01_btn01":
			case "quitgame_01_btn02":
			{
				BackState();
				break;
			}
			case "quitgame_01_btn03":
			{
				var black = GameObjectPool.Instance.Find("black");
				black.GetComponent<UISprite>().enabled = true;
				// The black overlay is shown before the fade so the quit has a visible transition.
				black.SetActiveRecursively(true);
				UIHelper.Begin(black.GetComponent<TweenAlpha>(), 1f, 0f, 0.15f, UITweener.Style.Once, delegate
				{
					// The completion delegate unloads unused assets, forces a garbage collection
					// and then quits the application.
					Resources.UnloadUnusedAssets();
					GC.Collect();
					Application.Quit();
				});
				break;
			}
			case "pvp_metal":
				break;
			case "mainmenu_01_quest01":
			{
				// VideoSuc is passed as the callback for the video.
				CytarenSdk.PlayVideo(VideoSuc);
				break;
			}
			case "special_01_btnassualt":
			{
				ShopState.ShowChest(ShopState.ShopTab.Assaults);
				break;
			}
			case "special_01_btnsniper":
			{
				ShopState.ShowChest(ShopState.ShopTab.Snipers);
				break;
			}
			case "special_01_btnchest":
			{
				ShopState.ShowChest(ShopState.ShopTab.Chests);
				break;
			}
			case "special_01_btnshop":
			{
				ShopState.ShowChest(ShopState.ShopTab.Packages);
				break;
			}
			case "chestreward1_dialog_btn01":
			{
				// The chest reward dialog goes back to the PVP shop if the PVP panel is active,
				// and to the regular shop otherwise.
				if(GameObjectPool.Instance.Find("pvppanel").active)
				{
					ChangeState("STATE_PVP_SHOP");
				}
				else
				{
					ChangeState("STATE_SHOP");
				}
				break;
			}
			case "chestreward5_dialog_btn01":
			{
				ChangeState("STATE_SHOP");
				break;
			}
			case "setting_01_btn01":
			{
				ChangeState("STATE_CREDIT");
				break;
			}
			case "setting_01_add01":
			{
				// The control setting moves in steps of 0.1, clamped to the range 0 to 1, so 0.95
				// becomes 1 rather than 1.05.
				Singleton<GameContext>.Instance.setting_controll = Mathf.Min(1f, Singleton<GameContext>.Instance.setting_controll + 0.1f);
				// The settings adapter is reset so it shows the new value.
				GameObjectPool.Instance.FindComponent<SettingAdapter>("Settings").Reset();
				break;
			}
			case "setting_01_add02":
			{
				// The lower bound is 0, so 0.05 becomes 0.
				Singleton<GameContext>.Instance.setting_controll = Mathf.Max(0f, Singleton<GameContext>.Instance.setting_controll - 0.1f);
				GameObjectPool.Instance.FindComponent<SettingAdapter>("Settings").Reset();
				break;
			}
			}
		}
		catch(Exception e)
		{
			Log.E(e);
		}

		// ret is never changed, so this method returns false on every path.
		return ret;
	}

	/// <summary>
	/// Called after a video is watched: grants 10 of item02 and records the watch time.
	/// </summary>
	void VideoSuc()
	{
		ShooterData.Instance.UpdateItemInfo("Buy", "item02", 10);
		CytarenSdk.SetLastWatchTime();
	}

	void OnItemInfoEvent(ShooterData.ItemInfoEvent itemInfoEvent)
	{
		try
		{
			// Only NotEnough events act, and every other event type is ignored.
			if(itemInfoEvent.type == ShooterData.ItemInfoEvent.Type.NotEnough)
			{
				// The cash and gold screens are keyed on the price item, and this check runs
				// before the fragment checks below.
				switch(itemInfoEvent.itemInfo.price)
				{
				case "item01":
					ChangeState("STATE_CASH");
					break;
				case "item02":
					ChangeState("STATE_GOLD");
					break;
				}

				// These tests find the price as a substring of a comma-joined list, so a price of
				// "Fragment2" matches the first list.
				if("Fragment1,Fragment2".Contains(itemInfoEvent.itemInfo.price))
				{
					ChangeState("STATE_SLYDER");
				}
				else if("Fragment3,Fragment4,Fragment5,Fragment6".Contains(itemInfoEvent.itemInfo.price))
				{
					SingletonScript<UIToaster>.Instance.Toast("More details in PVP Shop");
				}
				else if(!string.IsNullOrEmpty(itemInfoEvent.itemInfo.ID) && itemInfoEvent.itemInfo.ID.Contains("part_frag"))
				{
					ChangeState ("STATE_PARTFRAG");
				}
			}
		}
		catch(Exception e)
		{
			// Errors from a malformed event are logged and not rethrown, so the event dispatch
			// carries on.
			Log.E(e);
		}
	}
}
