using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The weapon change button: the player takes the next of its weapons in hand, after the last one
/// the first again, and plays the change.
/// </summary>
public class PlayerChangeTask : AbsNormalTask
{
    public override void OnProccess()
    {
        AbsCombatantController controller = (AbsCombatantController)SingletonScript<GameManager>.Instance.inputController;
        int index = controller.weapons.IndexOf(controller.weapon);
        controller.ChangeWeapon(controller.weapons[(index + 1) % controller.weapons.Count]);
        controller.ChangeState(CombatantStateType.Change);
    }
}
