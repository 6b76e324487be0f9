/// <summary>
/// The commander of the player's camp.
/// </summary>
public class PlayerCampCommader : CampCommander
{
}
