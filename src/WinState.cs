/*
 * Runs the victory screen for the mission just played. Usurp marks the win, fills the three task
 * rows and the cards for dropped items, unlocks the next mission when allowed and saves the played
 * one. It also starts the level-up display, shows an interstitial and logs each mission's first
 * win once. Usurped leaves everything alone when the level-up or rate state takes over; otherwise
 * it restores normal time scale, hiding the panel outside the loading scenes.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites;
using Jalrinor.Excel;
using Jalrinor.Datas.Sqlites.Orm;
using System.Collections.Generic;

public class WinState:AbsShooterPanelCoroutineUIState
{
	#region implemented abstract members of UIState
    public override string GoName ()
	{
		return "win_01panel";
	}
	public override string Key ()
	{
		return "STATE_WIN";
	}

	public override void Reset (AbsUIState fromState, params object[] messages)
	{

	}
     
	public override IEnumerator Usurp (Jalrinor.UI.AbsUIState state, params object[] messages)
	{
        GameContext.Instance.og_win = true;
		GameObjectPool.Instance.Find("win_01panel").SetActiveRecursively(true);
		PlayingSceneParam playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");

		// The three binders below read taskInfos[0] to taskInfos[2], so the mission needs at least
		// three tasks.
		playingSceneParam.missionInfo.CalcFinishedTaskCount();
		
		var task1 = new UITaskInfoBinder("win_01_txt01", null, "win_01_star01", playingSceneParam.missionInfo.taskInfos[0]);
		var task2 = new UITaskInfoBinder("win_01_txt02", null, "win_01_star02", playingSceneParam.missionInfo.taskInfos[1]);
		var task3 = new UITaskInfoBinder("win_01_txt03", null, "win_01_star03", playingSceneParam.missionInfo.taskInfos[2]);
		
		Submit (task1);
		Submit (task2);
		Submit (task3);

		List<string> icons = new List<string>();
        if (playingSceneParam.missionInfo.item1droped) {
			icons.Add(ShooterData.Instance.GetItemInfo(playingSceneParam.missionInfo.drop_item1).icon);
		}
        if (playingSceneParam.missionInfo.item2droped) {
			icons.Add(ShooterData.Instance.GetItemInfo(playingSceneParam.missionInfo.drop_item2).icon);
		}
        if (playingSceneParam.missionInfo.item3droped) {
			icons.Add(ShooterData.Instance.GetItemInfo(playingSceneParam.missionInfo.drop_item3).icon);
		}

		// Icons fill the cards from the right. With only items 2 and 3 dropped, card03 gets item
		// 2's icon, card02 gets item 3's, and card01 is left unchanged.
		for (int i = 0; i < icons.Count; i++)
		{
			switch (i)
			{
			case 0:
				NGUIRes.SetIcon("win_01_card03", icons[i]);
				break;
			case 1:
				NGUIRes.SetIcon("win_01_card02", icons[i]);
				break;
			case 2:
				NGUIRes.SetIcon("win_01_card01", icons[i]);
				break;
			}
		}

		MissionInfo lastMissionInfo = playingSceneParam.missionInfo;
        MissionInfo nextMissionInfo = ShooterData.Instance.GetNextMissionInfo(playingSceneParam.missionInfo.ID);
		if (nextMissionInfo != null) {
			// This check passes unless tutorials_all is set while both tutorials_mission and
			// tutorials_upgrade are clear.
			if (!GameContext.Instance.tutorials_all || (GameContext.Instance.tutorials_all && (GameContext.Instance.tutorials_mission || GameContext.Instance.tutorials_upgrade))) {
				// canOpen is true when the next group needs no download, or needs one and has
				// already been downloaded.
				var canOpen = ShooterData.Instance.IsNeedDownload (nextMissionInfo.mission_group) && ShooterData.Instance.IsDownloaded (nextMissionInfo.mission_group) || !ShooterData.Instance.IsNeedDownload (nextMissionInfo.mission_group);
                // Within the same group the next mission opens directly. A new group also needs
                // the total star count to reach its star_limit; for example, 12 stars opens a
                // group whose limit is 12.
                if (canOpen && (lastMissionInfo.mission_group == nextMissionInfo.mission_group || nextMissionInfo.star_limit <= ShooterData.Instance.GetMissionStarCount())) { //不是新组的开启下一关，星数进行判断
                    // Only a locked mission is changed and saved, so a repeat win writes nothing.
                    if (nextMissionInfo.is_locked) {
						nextMissionInfo.is_locked = false;
						SingletonScript<ThreadHandler>.Instance.Run (()=>{
							ShooterData.Instance.Update<MissionInfo>(nextMissionInfo);
							return 0;
						});
					}
				}
			}
		}
		playingSceneParam.missionInfo.isTried = true;
		// The second delegate refreshes st_star_count from the saved missions.
		SingletonScript<ThreadHandler>.Instance.Run (()=> {
			ShooterData.Instance.Update<MissionInfo>(playingSceneParam.missionInfo);
			return 0;
		},
        (a)=>
        {
            GameContext.Instance.st_star_count = ShooterData.Instance.GetMissionStarCount();
        }
        );
		IsAvailable = true;
		Submit(new LevelUp("win_01_lv01",
							"win_01_progress01",
							"win_01_nub01",
							"win_01_nub02",
                            true));
		
		CytarenSdk.Instance.ShowInterstitial();

        // The per-mission key ID + "_win_first" keeps the first-completion event to one log per
        // mission.
        if (!GameContext.Instance.GetKvPref<bool>(playingSceneParam.missionInfo.ID + "_win_first"))
        {
            FlurryLogger.Instance.Level_Complete_First(playingSceneParam.missionInfo.ID, GameContext.Instance.st_install_day);

            GameContext.Instance.SetKvPref<bool>(playingSceneParam.missionInfo.ID + "_win_first", true);
        }
        yield return null;
	}

	public override IEnumerator Usurped (Jalrinor.UI.AbsUIState state, params object[] messages)
	{
        // When the level-up or rate state takes over, nothing is hidden or reset.
        if (state is LevelupState || state is RateState)
        {
            yield break;
        }

        // In the loading scenes only Unity's global time scale is restored. In other scenes the
        // panel is hidden and the game's own timeScale is reset instead.
        if (Application.loadedLevelName == "ShooterLoading" || Application.loadedLevelName == "ShooterLoadingMission")
        {
            Time.timeScale = 1f;
        }
        else
        {
            GameObjectPool.Instance.Find("win_01panel").SetActiveRecursively(false);
            ShooterGameTricker.Instance.timeScale = 1f;
        }
        yield return null;
	}

    public override AbsUIState LastState
    {
        get
        {
            return null;
        }
    }
	#endregion
}
