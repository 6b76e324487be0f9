using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// Raises the shield of the player's vehicle (the Space key on the carrier).
/// </summary>
public class PlayerShield : AbsNormalTask
{
    public override void OnProccess()
    {
        ((InputCarrierController)SingletonScript<GameManager>.Instance.inputController).Shield();
    }
}
