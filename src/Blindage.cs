/// <summary>
/// The script of a mission's cover prefabs (the scene's blindage): a cover point as AbsBlindage
/// holds it, which the mission code finds by GetComponent&lt;AbsBlindage&gt;().
/// </summary>
public class Blindage : AbsBlindage
{
}
