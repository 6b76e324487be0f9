/// <summary>
/// Quit confirmation dialog; its LastState is the main menu it opened from.
/// </summary>
public class QuitState : AbsShooterDialogCoroutineUIState
{
    public override string GoName()
    {
        return "quitgame_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_QUIT";
    }
}
