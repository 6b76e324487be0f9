/// <summary>
/// Multi-key label component formatting several GameContext int values together.
/// </summary>
public class GameContextsIntLabel : GameContextsLabel<int>
{
    
}
