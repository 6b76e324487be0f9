/// <summary>
/// Label component showing a GameContext string value as formatted text.
/// </summary>
public class GameContextStringLabel : GameContextLabel<string>
{
    
}
