using Jalrinor.Cs;

/// <summary>
/// The player's vehicle rig ("_PlayerCarrier"), moved as a whole to the cover the vehicle starts
/// at.
/// </summary>
public class PlayerCarrier : SingletonScript<PlayerCarrier>
{
}
