/// <summary>
/// Label component showing a GameContext float value through GameContextLabel.
/// </summary>
public class GameContextFloatLabel : GameContextLabel<float>
{
    
}
