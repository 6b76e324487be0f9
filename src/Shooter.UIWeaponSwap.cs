/*
 * Swaps the player's first and second weapon ids in the game context, holding the first one in a
 * temporary.
 */
using Jalrinor.Cs;

public class UIWeaponSwap : AbsShooterNormalTask
{
    public UIWeaponSwap()
    {
    }

    public override void OnProccess()
    {
        string player_weapon = Singleton<GameContext>.Instance.player_weapon1;
        Singleton<GameContext>.Instance.player_weapon1 = Singleton<GameContext>.Instance.player_weapon2;
        Singleton<GameContext>.Instance.player_weapon2 = player_weapon;
    }
}
