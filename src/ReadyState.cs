/*
 * UI state STATE_READY for ready_01panel. Reset refreshes the weapon adapters and ReadyAdapter on
 * _UI, plus the collection counter on high-level devices in ShooterMain. Then, for missions other
 * than type 5, it may open one dialog: a post-defeat guide or a new-weapon tip. The defeat guide
 * tries, with even odds, a stronger unowned weapon or an upgradable equipped weapon, and otherwise
 * offers a random skill for purchase. Suppress refreshes the same displays before running the base
 * steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor;
using Jalrinor.Excel;
using Jalrinor.Cs;
using Jalrinor.Net;
using Jalrinor.UI;

public class ReadyState :AbsShooterMainCoroutineUIState
{
	public override string GoName ()
	{
		return "ready_01panel";
	}

	public override string Key ()
	{
		return "STATE_READY";
	}
	
	public override AbsUIState LastState 
	{
		get {
			// When there is no previous state, or it was a loading screen, going back targets
			// STATE_LEVEL. The Key check always passes here, because Key returns STATE_READY.
			if(base.LastState == null || base.LastState.Key() == "STATE_LOADING" || base.LastState.Key() == "STATE_LOADING_MISSION")
			{
				if(Key() != "STATE_MAIN")
				{
					return ShooterUIManager.Instance.Get("STATE_LEVEL");
				}
			}	
			
			return base.LastState;				
		}
	}
	
	public override void Reset (Jalrinor.UI.AbsUIState fromState, params object[] messages)
	{		
		if(SysInfoManager.IsSysLevelHigh && "ShooterMain".Equals(Application.loadedLevelName) )
		{
			GameObjectPool.Instance.FindComponent<CollectionCount>("CollectionCountReady").Reset();	
		}

		WeaponAdapter[] weaponAdapterArray = GameObjectPool.Instance.Find("_UI").GetComponents<WeaponAdapter>();
		for(int i = 0; i < weaponAdapterArray.Length; i++)
		{
			weaponAdapterArray[i].Reset();
		}
		
		GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").Reset();

		PlayingSceneParam playingParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
		MainSceneParam mainSceneParam = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");

		// Looked up by the current mission's ID. The defeat guide is skipped when this returns
		// null or MissionInfo_01.
		MissionInfo lastMissionInfo = ShooterData.Instance.GetLastMissionInfo(playingParam.missionInfo.ID);

		if(playingParam.missionInfo.type != 5)
		{
			WeaponInfo triedWeaponInfo = ShooterData.Instance.GetTriedWeaponInfo(playingParam.missionInfo);

			// The defeat guide is shown at most once per showed-flag, only after a loss and
			// outside the first two missions, and only on odd failure counts: 1, 3, 5...
			if(!GameContext.Instance.tmp_failed_showed 
			   	&& !GameContext.Instance.og_win 
			   	&& mainSceneParam.uiStateName == "STATE_READY"
			   	&& lastMissionInfo != null && !lastMissionInfo.ID.Equals("MissionInfo_01")
			   	&& GameContext.Instance.tmp_failed > 0  //失败过
				&& (GameContext.Instance.tmp_failed - 1) % 2 == 0)
			{
	        	// The flag is set before a dialog is chosen. Whichever branch runs, the guide is
	        	// not offered again while the flag stays set.
	        	GameContext.Instance.tmp_failed_showed = true;
				//限定武器
				if(UnityEngine.Random.value < 0.5)
				{
					// A weapon is suggested only when it shares a type with an equipped weapon and
					// its power_init beats that weapon's current power. For example, an unowned
					// type-1 gun with power_init 120 qualifies against an equipped type-1 gun at
					// power 100.
					WeaponInfo notOwnedWeapon = ShooterData.Instance.GetNotOwnedWeapon();
					
					WeaponInfo weapon1 = ShooterData.Instance.Weapon1();
					WeaponInfo weapon2 = ShooterData.Instance.Weapon2();
					if(notOwnedWeapon != null)
					{
						if((notOwnedWeapon.type == weapon1.type && notOwnedWeapon.power_init > weapon1.power) || (notOwnedWeapon.type == weapon2.type && notOwnedWeapon.power_init > weapon2.power))
						{
							IsAvailable = true;      
							ChangeState("STATE_LOSE_GUIDE1", 
			            	new TipsDialog.Message(notOwnedWeapon.icon_id, Localization.Get("ReadyTitle1"), 
								Localization.Get("ReadyContant1"), 
			            		Localization.Get("Readybtn1"), 
			            		string.Empty, 
			            		()=>{
													ShooterUIManager.Instance.Last();
			            					ChangeState("STATE_WEAPON", notOwnedWeapon);
			            				},
			            		()=>{
													ShooterUIManager.Instance.Last();
			            				},
			            		false));
							// Returning here also skips the tutorial arrow at the end of Reset for
							// this call.
							return;
						}
					}	
					
					// Checked only when no unowned weapon qualified; weapon1 is tried before
					// weapon2.
					if(weapon1.IsUpdatable())
					{
						IsAvailable = true;
						ChangeState("STATE_LOSE_GUIDE1", 
			            new TipsDialog.Message(weapon1.icon_id, Localization.Get("ReadyTitle2"), 
							Localization.Get("ReadyContant2"), 
			            Localization.Get("Readybtn2"), 
			            string.Empty, 
			            ()=>{
										ShooterUIManager.Instance.Last();
			            		ChangeState("STATE_WEAPON", weapon1);
			            	 },
			            ()=>{
										ShooterUIManager.Instance.Last();
			            	 },
			            false));
						return;
					}
					if(weapon2.IsUpdatable())
					{
						IsAvailable = true;
						ChangeState("STATE_LOSE_GUIDE1", 
			            new TipsDialog.Message(weapon2.icon_id, Localization.Get("ReadyTitle2"), 
							Localization.Get("ReadyContant2"), 
			            Localization.Get("Readybtn2"), 
			            string.Empty, 
			            ()=>{
												// Like the weapon1 branch, this confirm handler
												// calls Last before changing state.
												ShooterUIManager.Instance.Last();
												ChangeState("STATE_WEAPON", weapon2);
			            	 },
			            ()=>{
										ShooterUIManager.Instance.Last();
			            	 },
			            false));
						return;
					}
				}	
				
				// Reached when the coin flip fails or no weapon suggestion applies. The integer
				// Range excludes its upper bound, so the skill quantity is 1 to 3.
				SkillInfo skillInfo = ShooterData.Instance.RandomBuySkill();
				int count = UnityEngine.Random.Range(1, 4);
				ItemInfo skillItemInfo = ShooterData.Instance.GetItemInfo(skillInfo.ID);
				ItemInfo costItemInfo = ShooterData.Instance.GetCostItemInfo(skillInfo.ID);
				IsAvailable = true;
				// The count label is written straight onto the dialog before the state change. The
				// price text is count times the item's price_count, so 3 of an item at 50 reads
				// 150.
				GameObjectPool.Instance.FindComponent<UILabel>("loseguide_dialog_txt03").text = "X" + count;
				ChangeState("STATE_LOSE_GUIDE", 
				            new TipsDialog.Message(skillInfo.icon, Localization.Get("ReadyTitle3"), 
								string.Format(Localization.Get("ReadyContant3"), skillInfo.name.Split(' ')[0]), 
				            string.Empty + count * skillItemInfo.price_count, 
				            costItemInfo.icon, 
				            ()=>{
								// st_support_purchased grows by the count, and the guide closes,
								// only inside the purchase callback.
								ShooterData.Instance.BuyItemInfo(skillItemInfo, count, (ItemInfo info)=>{
									GameContext.Instance.st_support_purchased +=  count;
									ShooterUIManager.Instance.Last();
								});
				            },
				            ()=>{
				            	ShooterUIManager.Instance.Last();
				            },
				            false));
			}
			else
			{
				//未解锁的武器弹窗
				WeaponInfo weaponInfo = ShooterData.Instance.GetNewUnlock();
			
				WeaponInfo weapon1 = ShooterData.Instance.Weapon1();
				WeaponInfo weapon2 = ShooterData.Instance.Weapon2();
				// Uses the same type and power test as the defeat guide. Showing the tip clears
				// isNewUnlock, sets limit_unlocked and saves the weapon through Update, so the
				// same weapon is not offered this way again.
				if(weaponInfo != null)
				{
					if((weaponInfo.type == weapon1.type && weaponInfo.power_init > weapon1.power) || (weaponInfo.type == weapon2.type && weaponInfo.power_init > weapon2.power))
					{
						IsAvailable = true;
						weaponInfo.isNewUnlock = false;
						weaponInfo.limit_unlocked = true;
						ShooterData.Instance.Update(weaponInfo);
					    ChangeState("STATE_TIPS", 
						    new TipsDialog.Message(string.Empty, Localization.Get("NewWeaponTitle"), 
								Localization.Get("NewWeaponContent"), 
						    	Localization.Get("NewWeaponBtn"), 
						    	weaponInfo.icon_id, 
						    	()=>{
									BackState();	//			弹窗->执行购买->返回关卡选择(而且周次感叹号消失了)->READY->弹窗 这里回退一下，不然会黑
						    		ChangeState("STATE_WEAPON",weaponInfo);
						    	 },
						    	()=>{
									BackState();
						    	 },
						    	false));
					}
				}
			}
		}

		// The tutorial arrow shows once per tutorials_start flag, and only during the tutorial
		// mission.
		if(GameContext.Instance.tutorials_mission)
		{
			if(!GameContext.Instance.tutorials_start)
			{
				GameContext.Instance.tutorials_start = true;
				UIGuider.Instance.ShowArrowDuplicate("ready_01_start01", UIGuider.ArrowDirection.TopLeft);
			}
		}
	}

	/// <summary>
	/// Refreshes the ReadyAdapter and the collection counter, then relays the base Suppress
	/// coroutine step by step.
	/// </summary>
	public override System.Collections.IEnumerator Suppress (Jalrinor.UI.AbsUIState state, params object[] messages)
	{
		GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").Reset();
	
		if(SysInfoManager.IsSysLevelHigh && "ShooterMain".Equals(Application.loadedLevelName) )
		{
			GameObjectPool.Instance.FindComponent<CollectionCount>("CollectionCountReady").Reset();	
		}		
		
		System.Collections.IEnumerator coroutine = base.Suppress(state, messages);
		while(coroutine.MoveNext())
		{
			yield return coroutine.Current;
		}
	}
}
