/// <summary>
/// Achievements dialog.
/// </summary>
public class AchievementState : AbsShooterDialogCoroutineUIState
{
    public override string GoName()
    {
        return "achievenment_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_ACHIEVEMENT";
    }
}
