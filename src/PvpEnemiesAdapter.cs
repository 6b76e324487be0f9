/*
 * Fills a list of PvP opponents and starts a match when one is picked. Reset_ takes the enemy list
 * and the local player from a new Temp_ShooterResponse. ResetView writes each enemy's name, rank,
 * score, combined weapon power and medal reward into its row, and attaches an Info record to the
 * row's fire button. OnFireClick builds a PvP MissionInfo on a random available scene, stores it
 * with both players as the ShooterPlaying scene parameter, and moves the UI to STATE_READY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Dev;
using com.veltevia.gameserver.shooter;
using Jalrinor.Excel;
using Jalrinor.Cs;

public class PvpEnemiesAdapter : Jalrinor.UI.AbsListAdapter<Temp_ShooterResponse.Types.ShooterUser>
{
	void Start()
	{
		ShooterClientPool.Instance.onRecv += OnRecv;
	}

	void OnDestroy()
	{
		ShooterClientPool.Instance.onRecv -= OnRecv;
	}

	private void OnRecv(ShooterResponse response)
	{
		
	}

	public void Reset_()
	{
		var response = new Temp_ShooterResponse();
		Items = response._emeniesPlayer;
		// Kept so OnFireClick can put the local player into the scene parameter next to the chosen
		// enemy.
		playerInfo = response._player;
		Reset();
	}

	private Temp_ShooterResponse.Types.ShooterUser playerInfo;

	public override void ResetView(int index, GameObject view)
	{
		var enemy = Items[index];
		if (enemy != null)
		{
			var enemy_weapon_1 = ShooterData.Instance.GetWeaponInfo(enemy.Weapon1);
			var enemy_weapon_2 = ShooterData.Instance.GetWeaponInfo(enemy.Weapon2);

			NGUIRes.SetText(GetViewComponent<UILabel>(view, "pvp_enemyname1"), string.Format("Name:{0}", enemy.Name));
			// Rank is zero-based: 0 shows as #1 and 999999 as #1000000, while negative or larger
			// ranks show 999999+.
			NGUIRes.SetText(GetViewComponent<UILabel>(view, "pvp_enemylv1"), string.Format("#{0}", (enemy.Rank>=0 && enemy.Rank<=999999)?(enemy.Rank+1).ToString():"999999+"));
			NGUIRes.SetText(GetViewComponent<UILabel>(view, "pvp_enemyrank1"), string.Format("Score:{0}", enemy.Score));
			// Power is the sum of the power of the enemy's two weapons, looked up in local data.
			NGUIRes.SetText(GetViewComponent<UILabel>(view, "pvp_enemypower1"), string.Format("Power:{0}", enemy_weapon_1.power+enemy_weapon_2.power));
			NGUIRes.SetText(GetViewComponent<UILabel>(view, "pvp_enemyreward1/pvp_enemyreward1Text"), string.Format("+{0}", enemy.MedalReward.ToString()));
			NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "pvp_enemyicon1"), ShooterData.GetMilitaryIcon(enemy.Rank), true);
			
			var info = new Info();
			info.index = index;
			info.enemy = enemy;
			
			var button = GetViewComponent<NGUIClick>(view, "pvp_enemyfire1/pvp_enemyfire1Button");
			// Views are reused, so earlier listeners are cleared before the new Info is attached;
			// otherwise one tap would call OnFireClick once per past binding.
			button.ClearListener();
			button.obj = info;
			button.onClick += OnFireClick;
			GetViewComponent<UILabel>(view, "pvp_enemyreward1/pvp_Revenge01").enabled = false;
		}
	}

	private void OnFireClick(GameObject go, object obj)
	{
		try
		{
			var info = (Info)obj;
			// The PvP mission is built in code with a fixed ID, and its scene comes from GetScene.
			var m = new MissionInfo();
			m.ID = "MissionInfo_Pvp";
			m.name = "MissionInfo_Pvp";
			m.night_vision = false;
			m.mission_scene = GetScene();
			m.energy_cost = 3;
			m.time = 180;
			m.type = 5;
			m.win_trigger = string.Empty;
			m.lose_trigger = string.Empty;
			m.win_settlement = string.Empty;
			m.tasks = "TaskInfo_28,TaskInfo_29,TaskInfo_30";
			m.Init();
			Singleton<GameContext>.Instance.tmp_current_mission = m.ID;

			// Both players and the mission travel under the key ShooterPlaying, which PvpLoseState
			// reads back.
			PlayingSceneParam param = new PlayingSceneParam();
			param.missionInfo = m;
			param.playerInfo = playerInfo;
			param.enemyInfo = info.enemy;
			Jalrinor.Scenes.SceneManager.Instance.SetSceneParam("ShooterPlaying", param);
			object[] messages = new object[]{m};
			
			ShooterUIManager.Instance.Next("STATE_READY", messages);
			
			Singleton<FlurryLogger>.Instance.PVP_Enemy_Level(info.index);
		}
		catch (Exception e)
		{
			// Any failure while building or starting the match is logged, and the click then has
			// no further effect.
			Log.E(e);	
		}
	}

	/// <summary>
	/// Loaded from ShooterData on the first SceneExist call and reused after that.
	/// </summary>
	private static List<MissionGroup> missionGroups = null;
	internal static string[] sScenes = new string[]{
		"Terrain_Cargo_1-Cargo_3","Terrain_Cargo_1-Cargo_4","Terrain_Cargo_2-Cargo_1","Terrain_Cargo_2-Cargo_2",
		"Terrain_City_1-City_3","Terrain_City_1-City_4","Terrain_City_2-City_1","Terrain_City_2-City_2",
		"Terrain_Desert_1-Desert_1","Terrain_Desert_1-Desert_2","Terrain_Desert_2-Desert_3","Terrain_Desert_2-Desert_4",
		"Terrain_Station_1-Station_1","Terrain_Station_1-Station_2","Terrain_Station_2-Station_3","Terrain_Station_2-Station_4"};
	private static string GetScene()
	{
		// Unity's float Random.Range can return its upper bound, so subtracting 0.01 from 16 keeps
		// the cast index in 0..15. Draws repeat until SceneExist accepts one.
		var s = sScenes[(int)UnityEngine.Random.Range(0, sScenes.Length - 0.01f)];
		while (!SceneExist(s))
		{
			s = sScenes[(int)UnityEngine.Random.Range(0, sScenes.Length - 0.01f)];
		}
		return s;
	}
	private static bool SceneExist(string sceneName)
	{
		// A scene with no asset bundle name, or one listed in no mission group, counts as present.
		// When several groups list it, the last group's download state decides.
		var exist = true;
		if (missionGroups == null)
		{
			missionGroups = ShooterData.Instance.SelectAll<Jalrinor.Excel.MissionGroup>();
		}

		if (!string.IsNullOrEmpty(AssetBundleLoader.Instance.GetAssetBundleNameWithExt(sceneName)))
		{
			for (int i = 0; i < missionGroups.Count; i++)
			{
				var group = missionGroups[i];
				if (group.download_urls.Contains(sceneName))
				{
					exist = group.isDownloaded();
				}
			}
		}

		return exist;
	}
	
	
	public class Info
	{
		public int index;
		public Temp_ShooterResponse.Types.ShooterUser enemy;
	}
}
