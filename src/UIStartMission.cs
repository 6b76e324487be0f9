/*
 * Starts a mission from the main menu. The constructor blocks back navigation and main-UI clicks
 * and resolves the mission, falling back to GameContext.tmp_current_mission when none is given.
 * OnProccess drops starts that come too soon and charges the energy cost unless a free start is
 * pending. If the cost is refused, it opens the energy screen and restores input. Otherwise it
 * shows the cost, fades in the loading panel and loads the mission scene through
 * ShooterLoadingMission. The static lastTime and isLoading are shared by all instances.
 */
using System.Collections;
using Jalrinor.Excel;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Scenes;

public class UIStartMission : AbsShooterCoroutineTask
{
	public class LoadListener : ISceneListener
	{
		public void OnProgressLoading(float progress)
		{
		}

		public void OnStartLoading()
		{
		}

		/// <summary>
		/// Runs when loading stops and enables the mission dialog's loading component if that
		/// pooled object exists.
		/// </summary>
		public void OnStopLoading()
		{
			if (GameObjectPool.Instance.Find("MissionDialog") != null)
			{
				ShooterSceneLoadingMission shooterSceneLoadingMission = GameObjectPool.Instance.FindComponent<ShooterSceneLoadingMission>("MissionDialog");
				if (shooterSceneLoadingMission != null)
				{
					shooterSceneLoadingMission.enabled = true;
				}
			}
		}
	}

	private MissionInfo missionInfo;

	private static float lastTime;

	/// <summary>
	/// Whether the last start that was not dropped paid and goes on to load the mission.
	/// </summary>
	private static bool isLoading;

	public UIStartMission(MissionInfo missionInfo)
	{
		if (UIStartMission.lastTime <= 0f)
		{
			// Back-dating the first stamp by 15 s means the very first start is never dropped by
			// the 0.5 s check.
			UIStartMission.lastTime = Time.realtimeSinceStartup - 15f;
		}
		SingletonScript<ShooterUIManager>.Instance.canBack = false;
		MainUIHandler mainUIHandler = GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI");
		mainUIHandler.canClick = false;
		this.missionInfo = missionInfo;
		if (missionInfo == null)
		{
			this.missionInfo = ShooterData.Instance.GetDataItem<MissionInfo>(GameContext.Instance.tmp_current_mission);
		}
	}

	public override IEnumerator OnProccess()
	{
		// Starts within 0.5 s of the last one are dropped; unless that start is loading the
		// mission, the back and click input that the constructor turned off is restored.
		if (UnityEngine.Time.realtimeSinceStartup - UIStartMission.lastTime <= 0.5f)
		{
			if (!UIStartMission.isLoading)
			{
				SingletonScript<ShooterUIManager>.Instance.canBack = true;
				GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = true;
			}
			yield break;
		}
		// The stamp is set only when a start goes ahead, so the window counts from the last start
		// that passed the check.
		UIStartMission.lastTime = UnityEngine.Time.realtimeSinceStartup;
		UISprite black = GameObjectPool.Instance.FindComponent<UISprite>("black");
		black.alpha = 0.01f;
		black.gameObject.SetActiveRecursively(true);
		black.enabled = true;
		// A pending free start skips CostEnergy entirely. Otherwise, a false result from
		// CostEnergy sends the player to STATE_ENERGY.
		if (!GameContext.Instance.tmp_energy_free && !SingletonScript<EnergyManager>.Instance.CostEnergy(this.missionInfo.energy_cost))
		{
			SingletonScript<ShooterUIManager>.Instance.Next("STATE_ENERGY", new object[0]);
			black.alpha = 1f;
			black.gameObject.SetActiveRecursively(false);
			black.enabled = false;
			SingletonScript<ShooterUIManager>.Instance.canBack = true;
			MainUIHandler mainUIHandler = GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI");
			mainUIHandler.canClick = true;
			// Clearing isLoading lets a later start, dropped by the 0.5 s check, restore input
			// again.
			UIStartMission.isLoading = false;
			yield return null;
		}
		else
		{
			// One free start is used up by this start.
			GameContext.Instance.tmp_energy_free = false;
			UIStartMission.isLoading = true;
			// Floats the cost text, for example "-5" for an energy_cost of 5, from the start
			// button's position.
			SingletonScript<UIBallon>.Instance.Show_Change(GameObjectPool.Instance.Find("ready_01_start01").transform.position, "UI/All0.power_02", "-" + this.missionInfo.energy_cost, new Vector3(0f, 100f, 0f), new Vector3(0f, 0f, 0f), 0.75f);
			black.alpha = 0.01f;
			black.gameObject.SetActiveRecursively(true);
			black.enabled = true;
			// Waits 0.5 s, then fades the loading panel in over 1 s, and waits for that fade
			// before the scene load begins.
			yield return new WaitForSeconds(0.5f);
			GameObjectPool.Instance.Find("loading_01panel").SetActiveRecursively(true);
			TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("loading_01panel");
			ta.from = 0f;
			ta.to = 1f;
			ta.duration = 1f;
			ta.enabled = true;
			ta.ResetToBeginning();
			ta.enabled = true;
			GameObjectPool.Instance.FindComponent<ShooterSceneLoadingMission>("MissionDialog").Reset();
			yield return new WaitForSeconds(1f);
			SceneManager.Instance.LoadLevelAsync("ShooterLoadingMission", this.missionInfo.mission_scene, SingletonScript<Handler>.Instance, new UIStartMission.LoadListener());
			// A per-mission preference key, such as "101_play_first" for ID 101, makes the
			// first-play event fire once per mission. The replay event below fires on every start,
			// including the first.
			if (!GameContext.Instance.GetKvPref<bool>(this.missionInfo.ID + "_play_first"))
			{
				Singleton<FlurryLogger>.Instance.Level_Play_First(this.missionInfo.ID, GameContext.Instance.st_install_day);
				GameContext.Instance.SetKvPref<bool>(this.missionInfo.ID + "_play_first", true);
			}
			Singleton<FlurryLogger>.Instance.Level_Replay(this.missionInfo.ID, GameContext.Instance.st_install_day);
		}
		yield break;
	}
}
