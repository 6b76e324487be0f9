/// <summary>
/// The commander of the enemy camp.
/// </summary>
public class AICampCommander : CampCommander
{
    /// <summary>
    /// Stops commanding, as when the game is over.
    /// </summary>
    public void Disable()
    {
        enabled = false;
    }
}
