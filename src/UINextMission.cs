/*
 * Fades the screen to black, then, once the fade is done, moves the playing scene parameters on to
 * the next mission and picks which main-menu UI state to open. It then loads ShooterMain through
 * the ShooterLoading scene. The choice of state depends on the tutorial flags, whether the next
 * mission's group needs a download and has one, and the player's star count. A mission that passes
 * these checks is unlocked and saved. Its ID is also stored in GameContext.tmp_current_mission,
 * which UIStartMission falls back to when it is given no mission.
 */
using static Dev;
using Jalrinor.Cs;
using Jalrinor.Scenes;

public class UINextMission : AbsShooterNormalTask
{
	public override void OnProccess()
	{
		try
		{
			SingletonScript<ShooterUIManager>.Instance.canBack = false;
			// Unity's time scale is global and lasts across scene loads, so it is reset to 1
			// before the fade and the next scene.
			UnityEngine.Time.timeScale = 1f;
			UISprite uISprite = GameObjectPool.Instance.FindComponent<UISprite>("black");
			uISprite.gameObject.SetActiveRecursively(true);
			uISprite.enabled = true;
			UIHelper.Begin(uISprite.GetComponent<TweenAlpha>(), 0f, 1f, 0.3f, UITweener.Style.Once, null);
			// The 0.3 s delay matches the fade length, so the parameters change and the load
			// starts only once the screen is covered.
			Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(delegate
			{
				MainSceneParam sceneParam = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
				// STATE_READY is the default, and the branches below overwrite it.
				sceneParam.uiStateName = "STATE_READY";
				ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
				PlayingSceneParam playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
				Jalrinor.Excel.MissionInfo missionInfo = playingSceneParam.missionInfo;
				playingSceneParam.missionInfo = ShooterData.Instance.GetNextMissionInfo(playingSceneParam.missionInfo.ID);
				// The tutorial test reduces to this: not all tutorials done, or the mission or
				// upgrade tutorial flag set. Having no next mission, or failing that test, leads
				// to STATE_MAIN.
				if (playingSceneParam.missionInfo != null && (!GameContext.Instance.tutorials_all || (GameContext.Instance.tutorials_all && (GameContext.Instance.tutorials_mission || GameContext.Instance.tutorials_upgrade))))
				{
					// This passes when the group needs no download or has already been downloaded.
					// Otherwise the level screen opens with the mission as its message.
					if ((ShooterData.Instance.IsNeedDownload(playingSceneParam.missionInfo.mission_group) && ShooterData.Instance.IsDownloaded(playingSceneParam.missionInfo.mission_group)) || !ShooterData.Instance.IsNeedDownload(playingSceneParam.missionInfo.mission_group))
					{
						// The mission opens if it is in the same group as the finished one or the
						// stars are enough. For example, star_limit 30 with 25 stars in a new
						// group opens STATE_LEVEL instead.
						if (missionInfo.mission_group == playingSceneParam.missionInfo.mission_group || playingSceneParam.missionInfo.star_limit <= ShooterData.Instance.GetMissionStarCount())
						{
							if (playingSceneParam.missionInfo.is_locked)
							{
								playingSceneParam.missionInfo.is_locked = false;
								ShooterData.Instance.Update<Jalrinor.Excel.MissionInfo>(playingSceneParam.missionInfo);
							}
						}
						else
						{
							sceneParam.uiStateName = "STATE_LEVEL";
							sceneParam.messages = new object[]
							{
								playingSceneParam.missionInfo
							};
							ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
						}
					}
					else
					{
						sceneParam.uiStateName = "STATE_LEVEL";
						sceneParam.messages = new object[]
						{
							playingSceneParam.missionInfo
						};
						ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
					}
				}
				else
				{
					sceneParam.uiStateName = "STATE_MAIN";
					ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
				}
				// This is saved in every branch, so the next mission replaces the finished one
				// even when STATE_MAIN is chosen, and the value is null when there is no next
				// mission.
				ShooterSceneParam.SetSceneParam("ShooterPlaying", playingSceneParam);
				if (playingSceneParam.missionInfo != null)
				{
					GameContext.Instance.tmp_current_mission = playingSceneParam.missionInfo.ID;
				}
				SceneManager.Instance.LoadLevelAsync("ShooterLoading", "ShooterMain", SingletonScript<Handler>.Instance);
			}, 0.3f);
		}
		catch (System.Exception exp)
		{
			Log.E(exp);
		}
	}
}
