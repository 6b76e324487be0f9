using Jalrinor.Cs;

/// <summary>
/// Level select: one page per mission group, whose missions missionInfoAdapter lists. Pages are
/// counted from 0 while MissionInfo.mission_group counts from 1.
/// </summary>
public class MissionGroupAdapter : UnityEngine.MonoBehaviour
{
    public MissionInfoAdapter missionInfoAdapter;

    private int currentGroup;

    /// <summary>
    /// Back to the first page.
    /// </summary>
    public void Reset()
    {
        Goto(0);
    }

    public void Goto(int group)
    {
        currentGroup = group;
        missionInfoAdapter.Items = ShooterData.Instance.GetMissionInfos(group + 1);
        missionInfoAdapter.Reset();
    }

    /// <summary>
    /// Next and Last stop at the last and the first page.
    /// </summary>
    public void Next()
    {
        if (currentGroup + 1 < ShooterData.Instance.GetMissionGroupCount())
        {
            Goto(currentGroup + 1);
        }
    }

    public void Last()
    {
        if (currentGroup > 0)
        {
            Goto(currentGroup - 1);
        }
    }
}
