/// <summary>
/// The player's covers; defaultBlindage is where the player starts.
/// </summary>
public class PlayerBlindageGroup : AbsSingletonBlindageGroup<PlayerBlindageGroup>
{
}
