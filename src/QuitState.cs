using Jalrinor.Cs;
using Jalrinor.UI;

/// <summary>
/// Quit confirmation dialog; its LastState is the main menu it opened from.
/// </summary>
public class QuitState : AbsShooterDialogCoroutineUIState
{
    /// <summary>
    /// The main menu's own LastState is this dialog, so opening it records nothing to go back to.
    /// </summary>
    public override AbsUIState LastState
    {
        get { return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN"); }
    }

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
