/*
 * Routes clicks and presses from the in-match UI to game tasks. OnHandleAction switches on the
 * clicked GameObject's name and covers skill slots, pause and resume, restart, quit, next-mission
 * and PvP result buttons, and the sensitivity steppers. OnPressed is subscribed to UIActionHandler
 * in Awake and drives hold-style controls such as fire, movement, crouch, shield, weapon swap and
 * reload. Every scene-changing button shares one lastTime stamp, so two such clicks within two
 * seconds act only once.
 */
using System.Linq;
using UnityEngine;
using static Dev;
using Jalrinor.UI;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Tasks;

public class PlayingUIHandler :ShooterUIHandler 
{
	/// <summary>
	/// Real time of the last accepted scene-changing click. Every debounced case shares it, so a
	/// restart click also blocks a quit click for two seconds.
	/// </summary>
	private float lastTime;
	public override void Awake()
	{
		base.Awake();
		// Press and release events reach OnPressed through this subscription, not through
		// OnHandleAction.
		UIActionHandler.Instance.onPressed += OnPressed;
	}

	public override bool OnHandleAction(Jalrinor.UI.UIAction uiAction, string actionValue, Jalrinor.UI.UIEvent uiEvent)
	{
		// Nothing sets handle, so the method returns false whichever button was clicked.
		bool handle = false;
		switch (uiEvent.gameObject.name)
		{
			// The three skill slots map to skill indexes 0, 1 and 2.
			case "war_01_item_bg_01":
				Submit(new PlayerUseSkillTask(0));
				break;
			case "war_01_item_bg_02":
				Submit(new PlayerUseSkillTask(1));
				break;
			case "war_01_item_bg_03":
				Submit(new PlayerUseSkillTask(2));
				break;
			case "war_01_pause_01":
			case "war_01_bgpuase01":
                // Going back a state needs a timer that still has time left, so these buttons do
                // nothing once the clock reaches zero.
                if (Jalrinor.Cs.SingletonScript<GameManager>.Instance.gameTimer != null && Jalrinor.Cs.SingletonScript<GameManager>.Instance.gameTimer.CurrentTime > 0)
                {
                    BackState();
                }
                break;
            case "pause_01_btn01":
            case "pause_01_close01":
                BackState();
                break;
            case "pause_01_btn02":
            case "lose_01_btn01":
				// Debounce: with lastTime at 10.0, a click at 11.5 is ignored, and a click at 12.1
				// restarts and moves the stamp to 12.1.
				if (Time.realtimeSinceStartup - lastTime > 2.0f)
				{
					lastTime = Time.realtimeSinceStartup;
					Submit(new UIRestartMission());
				}
				break;
            case "win_01_btn03":
				if (Time.realtimeSinceStartup - lastTime > 2.0f)
				{
					lastTime = Time.realtimeSinceStartup;
					// Before restarting, the next mission is unlocked if it is in the current
					// mission's group or if the player's star total reaches its star_limit. A
					// mission that is already unlocked is not written again.
					var param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
					var missionInfo = param.missionInfo;
					var nextMissonInfo = ShooterData.Instance.GetNextMissionInfo(param.missionInfo.ID);
					if (nextMissonInfo != null)
					{
						if (missionInfo.mission_group == nextMissonInfo.mission_group ||
							nextMissonInfo.star_limit <= ShooterData.Instance.GetMissionStarCount())
						{
							if (nextMissonInfo.is_locked)
							{
								nextMissonInfo.is_locked = false;
								ShooterData.Instance.Update(nextMissonInfo);
							}
						}
					}
					Submit(new UIRestartMission());
				}
                break;
            case "win_01_btn01":
				if (Time.realtimeSinceStartup - lastTime > 2.0f)
				{
					lastTime = Time.realtimeSinceStartup;
					Submit(new UINextMission());
				}
                break;
			case "pvpwin_01_btn01":
			case "pvplose_01_btn01":
				if (Time.realtimeSinceStartup - lastTime > 2.0f)
				{
					lastTime = Time.realtimeSinceStartup;
					Submit(new UIPvpMission());
				}
				break;
			case "pause_01_btn03":
            case "lose_01_btn02":
				if (Time.realtimeSinceStartup - lastTime > 2.0f)
				{
					lastTime = Time.realtimeSinceStartup;
					Submit(new UIQuitMission());
				}
                break;
            case "win_01_btn02":
				if (Time.realtimeSinceStartup - lastTime > 2.0f)
				{
					lastTime = Time.realtimeSinceStartup;
					// Same unlock rule as win_01_btn03, but the player then leaves the mission
					// instead of restarting it.
					var param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
					var missionInfo = param.missionInfo;
					var nextMissonInfo = ShooterData.Instance.GetNextMissionInfo(param.missionInfo.ID);
					if (nextMissonInfo != null)
					{
						if (missionInfo.mission_group == nextMissonInfo.mission_group || 
						    nextMissonInfo.star_limit <= ShooterData.Instance.GetMissionStarCount())
						{
							if (nextMissonInfo.is_locked)
							{
								nextMissonInfo.is_locked = false;
								ShooterData.Instance.Update(nextMissonInfo);
							}
						}
					}
					Submit(new UIQuitMission());
                }
                break;
            case "levelup_01_btn01":
                BackState();
	            // The rate check is submitted directly to the TaskManager singleton after
	            // returning to the previous state.
	            Singleton<TaskManager>.Instance.Submit(new RateCheckTask());
                break;
			
			case "pause_01_add01":
				// Sensitivity moves in steps of 0.1 clamped to 0..1, so 0.95 becomes 1.0 rather
				// than 1.05. The pause-menu progress bar is then set to match.
				Singleton<GameContext>.Instance.setting_controll = Mathf.Min(1.0f,Singleton<GameContext>.Instance.setting_controll + 0.1f);
				GameObjectPool.Instance.FindComponent<UIProgressBar>("pause_01_progress01").value = Singleton<GameContext>.Instance.setting_controll;
				break;
			case "pause_01_add02":
				Singleton<GameContext>.Instance.setting_controll = Mathf.Max(0,Singleton<GameContext>.Instance.setting_controll  - 0.1f);
				GameObjectPool.Instance.FindComponent<UIProgressBar>("pause_01_progress01").value = Singleton<GameContext>.Instance.setting_controll;
				break;
        }
		
		return handle;
	}
	
	/// <summary>
	/// Runs on both press and release. Only fire uses the release, passing the flag to
	/// PlayerAttackTask so firing can stop; every other control acts on the press alone.
	/// </summary>
	public virtual void OnPressed(GameObject go, bool pressed)
	{
		switch (go.name)
		{
			case "war_01_fire_01":
				Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(pressed));
				break;
			case "war_01_btn52":
			case "war_01_btn52box":
				if (pressed)
				{
					Submit(new PlayerGoLeftTask());
				}
                break;
            case "war_01_btn51":
            case "war_01_btn51box":
				if (pressed)
				{
					Submit(new PlayerGoRightTask());
				}
                break;
            case "war_01_crouch_01":
				if (pressed)
				{
					Submit(new PlayerCrouchTask());
				}
                break;
			case "war_01_shield_01":
				if (pressed)
				{
					Submit(new PlayerShield());
				}
				break;
			case "war_01_gun2D_01":
			case "war_01_gun2D_02":
			case "war_01_change_01":
                if (pressed)
                {
					Submit(new PlayerChangeTask());
                }
                break;
            case "war_01_reload_01":
				if (pressed)
				{
					Submit(new PlayerReloadTask());
				}
                break;
        }
	}

}
