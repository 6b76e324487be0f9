using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The left move button: the player runs to the cover before the current one.
/// </summary>
public class PlayerGoLeftTask : AbsNormalTask
{
    public override void OnProccess()
    {
        AbsCombatantController controller = (AbsCombatantController)SingletonScript<GameManager>.Instance.inputController;
        controller.ChangeState(CombatantStateType.Goto, controller.blindage.LastBlindage);
    }
}
