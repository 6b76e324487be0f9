/*
 * Drives the defeat panel. Usurp records the loss and fills three task rows and the level bar from
 * the "ShooterPlaying" scene param. It then shows an interstitial ad, replays the panel tweens and
 * logs the failed mission. Usurped resets time scale and hides the panel, except when the next
 * state is LevelupState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;

public class LoseState : AbsShooterPanelCoroutineUIState
{
    public LoseState()
        : base()
    {

    }
    public override string GoName()
    {
        return "lose_01panel";
    }

    public override string Key()
    {
        return "STATE_LOSE";
    }

    public override void Reset(AbsUIState fromState, params object[] messages)
    {
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // Marks the run as lost and adds one failure to the shared game context.
        Singleton<GameContext>.Instance.og_win = false;
        Singleton<GameContext>.Instance.tmp_failed++;
        GameObjectPool.Instance.Find("lose_01panel").SetActiveRecursively(true);
        PlayingSceneParam param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying"); ;
        // Indexes 0, 1 and 2 are read directly, so the mission needs at least three tasks.
        Submit(new UITaskInfoBinder("lose_01_txt01", null, "lose_01_star01", param.missionInfo.taskInfos[0]));
        Submit(new UITaskInfoBinder("lose_01_txt02", null, "lose_01_star02", param.missionInfo.taskInfos[1]));
        Submit(new UITaskInfoBinder("lose_01_txt03", null, "lose_01_star03", param.missionInfo.taskInfos[2]));
        NGUIRes.SetEnabled("lose_01_star01", false);
        NGUIRes.SetEnabled("lose_01_star02", false);
        NGUIRes.SetEnabled("lose_01_star03", false);
        List<string> icons = new List<string>();
        IsAvailable = true;
        Submit(new LevelUp("lose_01_lv01", "lose_01_progress01", "lose_01_nub01", "lose_01_nub02", false));
        CytarenSdk.Instance.ShowInterstitial();
        TweenAnchor ts = GameObjectPool.Instance.FindComponent<TweenAnchor>("lose_01panel");
        TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("lose_01panel");
        // Rewinding before enabling makes both tweens play from the start every time the panel
        // opens.
        ts.ResetToBeginning();
        ts.enabled = true;
        ta.ResetToBeginning();
        ta.enabled = true;
        Singleton<FlurryLogger>.Instance.Level_Failed(param.missionInfo.ID, Singleton<GameContext>.Instance.st_install_day);//临时用nub，因为还不知道需要什么指标，先塞下日期
        yield return null;
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        // Moving to LevelupState leaves the panel and time scale untouched.
        if (!(state is LevelupState))
        {
            // In a loading scene only the engine time scale is reset. Elsewhere the panel is
            // hidden and the game's own timeScale returns to 1.
            if (Application.loadedLevelName == "ShooterLoading" || Application.loadedLevelName == "ShooterLoadingMission")//临时clip
            {
                Time.timeScale = 1;
            }
            else
            {
                GameObjectPool.Instance.Find("lose_01panel").SetActiveRecursively(false);
                SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;
            }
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
}
