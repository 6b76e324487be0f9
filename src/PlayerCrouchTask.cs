using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The crouch button: the player drops back into cover at once, leaving its aim (a queued crouch
/// ranks below aiming and would wait for ever).
/// </summary>
public class PlayerCrouchTask : AbsNormalTask
{
    public override void OnProccess()
    {
        ((AbsCombatantController)SingletonScript<GameManager>.Instance.inputController).RestartWithState(CombatantStateType.Crouch);
    }
}
