using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The fire button: pressing starts the player's attack, and the player keeps attacking while it
/// is held; releasing ends it.
/// </summary>
public class PlayerAttackTask : AbsNormalTask
{
    private bool pressed;

    public PlayerAttackTask(bool pressed)
    {
        this.pressed = pressed;
    }

    public override void OnProccess()
    {
        IInputController controller = SingletonScript<GameManager>.Instance.inputController;
        controller.Attacking = pressed;
        if (pressed)
        {
            ((AbsCombatantController)controller).ChangeState(CombatantStateType.Attack);
        }
    }
}
