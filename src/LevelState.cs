/*
 * UI state for the panel object level_01panel, under the key STATE_LEVEL. Reset clears the
 * MissionGroupAdapter on _UI and then moves it to a group. Coming from ReadyState, that is the
 * group of the mission in the ShooterPlaying scene parameters. Otherwise it is the group of a
 * MissionInfo in the messages, or ShooterData's latest group. The four transition coroutines step
 * through the base routines and yield each of their values.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;
using Jalrinor.Excel;

public class LevelState : AbsShooterMainCoroutineUIState
{
    public override string GoName()
    {
        return "level_01panel";
    }

    public override string Key()
    {
        return "STATE_LEVEL";
    }

    public override void Reset(AbsUIState fromState, params object[] messages)
    {
        // The adapter is reset before Goto, so every entry into this state starts from a cleared
        // group view.
        GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Reset();

        if (fromState is ReadyState)
        {
            MissionInfo missionInfo = (ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying")).missionInfo;
            // mission_group is treated as 1-based and Goto receives a 0-based index: group 3
            // becomes index 2.
            GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Goto((int)missionInfo.mission_group - 1);
        }
        else
        {
            // A MissionInfo in messages picks its group with the same minus-one offset; otherwise
            // Default takes ShooterData's latest group as is.
            ShooterMessageHelper.OnType(messages).Case<MissionInfo>(mission => 
            {
                GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Goto((int)mission.mission_group - 1);
            }).Default(() => 
            {
                GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Goto(ShooterData.Instance.GetLatestMissionGroup());
            });
        }
    }

    public override System.Collections.IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        // Each step of the base routine is yielded through this override's own iterator, so the
        // override runs exactly the base behaviour.
        System.Collections.IEnumerator routine = base.Suppress(state, messages);
        while (routine.MoveNext())
        {
            yield return routine.Current;
        }
    }

    public override System.Collections.IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        System.Collections.IEnumerator routine = base.Suppressed(state, messages);
        while (routine.MoveNext())
        {
            yield return routine.Current;
        }
    }

    public override System.Collections.IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        System.Collections.IEnumerator routine = base.Usurp(state, messages);
        while (routine.MoveNext())
        {
            yield return routine.Current;
        }
    }

    public override System.Collections.IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        System.Collections.IEnumerator routine = base.Usurped(state, messages);
        while (routine.MoveNext())
        {
            yield return routine.Current;
        }
    }
}
