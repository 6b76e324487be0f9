using Jalrinor.UI;

/// <summary>
/// PvP lobby: the player's card and the rivals' cards, filled by the two adapters each time the
/// panel opens.
/// </summary>
public class PvpState : AbsShooterMainCoroutineUIState
{
    public override string GoName()
    {
        return "pvppanel";
    }

    public override string Key()
    {
        return "STATE_PVP";
    }

    public override void Reset(AbsUIState fromState, params object[] messages)
    {
        GameObjectPool.Instance.FindComponent<PvpPlayerAdapter>("PvpPlayerAdapter").Reset();
        GameObjectPool.Instance.FindComponent<PvpEnemiesAdapter>("PvpEnemiesAdapter").Reset_();
    }
}
