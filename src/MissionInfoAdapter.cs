using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.UI;

/// <summary>
/// The missions of one group page; a tap on an unlocked mission opens the ready screen for it.
/// </summary>
public class MissionInfoAdapter : AbsListAdapter<MissionInfo>
{
    /// <summary>
    /// Stores the mission as the parameter of the mission scene, as the PvP fire button does, then
    /// goes to STATE_READY with it.
    /// </summary>
    public void OnMissionClick(GameObject go, object obj)
    {
        MissionInfo missionInfo = (MissionInfo)obj;
        if (missionInfo.IsAvailable())
        {
            PlayingSceneParam param = new PlayingSceneParam();
            param.missionInfo = missionInfo;
            ShooterSceneParam.SetSceneParam("ShooterPlaying", param);
            ShooterUIManager.Instance.Next("STATE_READY", new object[] { missionInfo });
        }
    }

    public override void ResetView(int index, GameObject view)
    {
        NGUIClick click = GetViewComponent<NGUIClick>(view, "missioninfo_01_panelbtn01/missioninfo_01_btn201");
        // Views are reused, so the old listener goes before the new one is added.
        click.ClearListener();
        click.obj = GetItem(index);
        click.onClick += OnMissionClick;
    }
}
