using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The crouch button: the player drops back into cover.
/// </summary>
public class PlayerCrouchTask : AbsNormalTask
{
    public override void OnProccess()
    {
        ((AbsCombatantController)SingletonScript<GameManager>.Instance.inputController).ChangeState(CombatantStateType.Crouch);
    }
}
