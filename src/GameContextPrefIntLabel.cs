/// <summary>
/// Pref-seeded label component showing a GameContext int value.
/// </summary>
public class GameContextPrefIntLabel : GameContextPrefLabel<int>
{
    
}
