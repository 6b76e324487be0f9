/*
 * Fills the mission-ready panel from the ShooterPlaying scene parameters: name, description,
 * required powers, energy cost, type icon, drop icons and task targets. Reset is the entry point.
 * For mission type 5 it switches to the PvP layout and shows the enemy's name, weapons, summed
 * power and rewards; for other types it shows the normal layout. CheckPower enables one of three
 * background sprites for each weapon slot, and the click components on the plain and red
 * backgrounds are given the player weapon matched to that slot.
 */
using System;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;
using Jalrinor;
using Jalrinor.Excel;
using Jalrinor.Excel;

public class ReadyAdapter : MonoBehaviour {

	public UILabel missionName;

	public UILabel missionDescription;

	public UILabel machineGunPower;

	public UILabel sniperPower;

	public UILabel energyCost;

	/// <summary>
	/// Shown when weapon power is short of the requirement but at least 70% of it. Its NGUIClick
	/// receives the weapon matched to this slot.
	/// </summary>
	public UISprite machineGunPowerBg;
	public UISprite sniperPowerBg;

	/// <summary>
	/// Shown when weapon power meets or exceeds the requirement.
	/// </summary>
	public UISprite machineGunPowerPassBg;
	public UISprite sniperPowerPassBg;

	/// <summary>
	/// Shown when weapon power is below 70% of the requirement. Its NGUIClick also receives the
	/// matched weapon.
	/// </summary>
	public UISprite machineGunPowerRedBg;
	public UISprite sniperPowerRedBg;

	public UISprite missionTypeBg;
	
	public UISprite drop1;
	public UISprite drop2;
	public UISprite drop3;
	
	public UILabel targetLabel1;
	public UILabel targetLabel2;
	public UILabel targetLabel3;
	
	public UISprite targetIcon1;
	public UISprite targetIcon2;
	public UISprite targetIcon3;

	/// <summary>
	/// Layout used for every mission type except 5; readyPvp is the one shown for type 5.
	/// </summary>
	public GameObject readyNormal;
	public GameObject readyPvp;

	public UILabel enemyName;

	public UISprite enemyWeapon1;
	public UISprite enemyWeapon2;

	public UILabel enemyPower;

	public UISprite enemyRewardIcon1;
	public UILabel enemyRewardLabel1;
	public UISprite enemyRewardIcon2;
	public UILabel enemyRewardLabel2;
	public UISprite enemyRewardIcon3;
	public UILabel enemyRewardLabel3;

	/// <summary>
	/// Enables exactly one of the three sprites by comparing weaponInfo.power with the requirement.
	/// At or above it, passBg shows; from 70% upward, bg shows; below that, redBg shows. With a
	/// requirement of 100, power 100 passes, 70 gives bg and 69 gives redBg.
	/// </summary>
	private void CheckPower(int power, WeaponInfo weaponInfo, UISprite bg, UISprite passBg, UISprite redBg)
	{
		if(weaponInfo.power >= power)
		{
			bg.enabled = false;
			passBg.enabled = true;
			redBg.enabled = false;
		}
		else if(weaponInfo.power >= power * 0.7f)
		{
			bg.enabled = true;
			passBg.enabled = false;
			redBg.enabled = false;
		}
		else
		{
			bg.enabled = false;
			passBg.enabled = false;
			redBg.enabled = true;
		}
	}
	
	public void Reset()
	{	
		PlayingSceneParam sceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
		missionName.text = sceneParam.missionInfo.name;
		missionDescription.text = sceneParam.missionInfo.mission_info;
		machineGunPower.text = sceneParam.missionInfo.machine_gun_power.ToString();
		sniperPower.text = sceneParam.missionInfo.sniper_power.ToString();
		// While the tmp_energy_free flag is set the cost reads 0; otherwise it shows the mission's
		// own cost.
		if(GameContext.Instance.tmp_energy_free)
		{
			energyCost.text = "0";
		}
		else
		{
			energyCost.text = sceneParam.missionInfo.energy_cost.ToString();	
		}
		
		// Types 4 and 5 share one style icon. A type outside 1 to 7 leaves whatever icon was set
		// before.
		switch (sceneParam.missionInfo.type)
		{
		case 1:NGUIRes.SetIcon(missionTypeBg, "UI/All0.lvstyle_01");break;
		case 2:NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_03");break;
		case 3:NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_02");break;
		case 4: 
		case 5:NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_04");break;
		case 6:NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_06");break;
		case 7:NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_05");break;
		}
		//Weapon Info
		if(sceneParam.missionInfo.type == 5)
		{
			readyNormal.SetActiveRecursively(false);
			readyPvp.SetActiveRecursively(true);
			
			WeaponInfo weaponInfo1 = ShooterData.Instance.GetWeaponInfo(sceneParam.enemyInfo.Weapon1);
			WeaponInfo weaponInfo2 = ShooterData.Instance.GetWeaponInfo(sceneParam.enemyInfo.Weapon2);
			
			NGUIRes.SetText(enemyName, sceneParam.enemyInfo.Name);
			// The power shown is the sum of the two enemy weapons' power values.
			NGUIRes.SetText(enemyPower, string.Format("Power: {0}", weaponInfo1.power + weaponInfo2.power));
			NGUIRes.SetIcon(enemyWeapon1, weaponInfo1.icon_id);
			NGUIRes.SetIcon(enemyWeapon2, weaponInfo2.icon_id);

			// All reward slots are cleared first, so rewards from an earlier mission don't remain
			// when Rewards is null or fewer slots get filled.
			enemyRewardIcon1.enabled = enemyRewardIcon2.enabled = enemyRewardIcon3.enabled = false;
			enemyRewardLabel1.text = enemyRewardLabel2.text = enemyRewardLabel3.text = "";
			try{
			// Expects three rewards; an exception partway through is swallowed, so earlier slots
			// stay filled and later ones stay empty.
			if(sceneParam.enemyInfo.Rewards != null)
			{
				NGUIRes.SetIcon(enemyRewardIcon1, sceneParam.enemyInfo.Rewards.GetReward(0).ItemIcon);
				NGUIRes.SetText(enemyRewardLabel1, sceneParam.enemyInfo.Rewards.GetReward(0).ItemCount.ToString());
			
				NGUIRes.SetIcon(enemyRewardIcon2, sceneParam.enemyInfo.Rewards.GetReward(1).ItemIcon);
				NGUIRes.SetText(enemyRewardLabel2, sceneParam.enemyInfo.Rewards.GetReward(1).ItemCount.ToString());
			
				NGUIRes.SetIcon(enemyRewardIcon3, sceneParam.enemyInfo.Rewards.GetReward(2).ItemIcon);
				NGUIRes.SetText(enemyRewardLabel3, sceneParam.enemyInfo.Rewards.GetReward(2).ItemCount.ToString());
			}
			}catch(Exception) {}
		}else
		{
			readyNormal.SetActiveRecursively(true);
			readyPvp.SetActiveRecursively(false);
		}

		WeaponInfo playerWeaponInfo1 = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
		WeaponInfo playerWeaponInfo2 = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon2);
		// Click components are read only from the plain and red backgrounds; the pass sprite gets
		// no weapon reference.
		NGUIClick machineGunClick = machineGunPowerBg.GetComponent<NGUIClick>();
		NGUIClick sniperClick = sniperPowerBg.GetComponent<NGUIClick>();
		NGUIClick machineGunClickRed = machineGunPowerRedBg.GetComponent<NGUIClick>();
		NGUIClick sniperClickRed = sniperPowerRedBg.GetComponent<NGUIClick>();

		// Whichever player weapon has type 1 is checked against machine_gun_power, and the other
		// against sniper_power. Slots therefore follow weapon type, not the order in which the
		// weapons are equipped.
		if(playerWeaponInfo1.type == 1)
		{
			CheckPower(sceneParam.missionInfo.machine_gun_power, playerWeaponInfo1, machineGunPowerBg, machineGunPowerPassBg, machineGunPowerRedBg);
			CheckPower(sceneParam.missionInfo.sniper_power, playerWeaponInfo2, sniperPowerBg, sniperPowerPassBg, sniperPowerRedBg);
			machineGunClick.obj = playerWeaponInfo1;
			sniperClick.obj= playerWeaponInfo2;
			machineGunClickRed.obj = playerWeaponInfo1;
			sniperClickRed.obj = playerWeaponInfo2;
		}
		else
		{
			CheckPower(sceneParam.missionInfo.machine_gun_power, playerWeaponInfo2, machineGunPowerBg, machineGunPowerPassBg, machineGunPowerRedBg);
			CheckPower(sceneParam.missionInfo.sniper_power, playerWeaponInfo1, sniperPowerBg, sniperPowerPassBg, sniperPowerRedBg);
			sniperClick.obj = playerWeaponInfo1;
			machineGunClick.obj = playerWeaponInfo2;
			machineGunClickRed.obj = playerWeaponInfo2;
			sniperClickRed.obj = playerWeaponInfo1;
		}
		//drop icon
		if(!string.IsNullOrEmpty(sceneParam.missionInfo.drop_item1))
		{
			// A drop slot is set only when its item id is non-empty, so an empty id leaves the
			// slot's earlier icon. MakePixelPerfect resizes the sprite to the new icon.
			NGUIRes.SetIcon(drop1, ShooterData.Instance.GetItemInfo(sceneParam.missionInfo.drop_item1).icon);
			drop1.MakePixelPerfect();
		}
		if(!string.IsNullOrEmpty(sceneParam.missionInfo.drop_item2))
		{
			NGUIRes.SetIcon(drop2, ShooterData.Instance.GetItemInfo(sceneParam.missionInfo.drop_item2).icon);
			drop2.MakePixelPerfect();
		}
		if(!string.IsNullOrEmpty(sceneParam.missionInfo.drop_item3))
		{
			NGUIRes.SetIcon(drop3, ShooterData.Instance.GetItemInfo(sceneParam.missionInfo.drop_item3).icon);
			drop3.MakePixelPerfect();
		}
		//target
		if(sceneParam.missionInfo.taskInfos != null)
		{
			// When present, taskInfos is read at indices 0 to 2, so it is expected to hold three
			// entries. Each target icon depends on its own completion flag.
			targetLabel1.text = Localization.Get(sceneParam.missionInfo.taskInfos[0].ID);
			targetLabel2.text = Localization.Get(sceneParam.missionInfo.taskInfos[1].ID);
			targetLabel3.text = Localization.Get(sceneParam.missionInfo.taskInfos[2].ID);
			if(sceneParam.missionInfo.isTask1Complete)
			{
				NGUIRes.SetIcon(targetIcon1, "UI/All0.youxishengli_5");
			}
			else
			{
				NGUIRes.SetIcon(targetIcon1, "UI/All0.level_starbk");
			}
			if(sceneParam.missionInfo.isTask2Complete)
			{
				NGUIRes.SetIcon(targetIcon2, "UI/All0.youxishengli_5");
			}
			else
			{
				NGUIRes.SetIcon(targetIcon2, "UI/All0.level_starbk");
			}
			if(sceneParam.missionInfo.isTask3Complete)
			{
				NGUIRes.SetIcon(targetIcon3, "UI/All0.youxishengli_5");
			}
			else
			{
				NGUIRes.SetIcon(targetIcon3, "UI/All0.level_starbk");
			}
		}
	}
}
