using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The reload button: the player reloads the weapon in hand.
/// </summary>
public class PlayerReloadTask : AbsNormalTask
{
    public override void OnProccess()
    {
        AbsCombatantController controller = (AbsCombatantController)SingletonScript<GameManager>.Instance.inputController;
        controller.Reload(controller.CurrentWeapon());
    }
}
