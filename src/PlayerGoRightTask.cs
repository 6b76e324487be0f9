using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The right move button: the player runs to the cover after the current one.
/// </summary>
public class PlayerGoRightTask : AbsNormalTask
{
    public override void OnProccess()
    {
        AbsCombatantController controller = (AbsCombatantController)SingletonScript<GameManager>.Instance.inputController;
        controller.ChangeState(CombatantStateType.Goto, controller.blindage.NextBlindage);
    }
}
