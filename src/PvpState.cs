using System;
using System.Collections;
using com.veltevia.gameserver.shooter;
using Jalrinor.UI;

/// <summary>
/// PvP lobby: the player's card and the rivals' cards, filled by the two adapters each time the
/// panel opens. Entered with a reply action (after a duel), it then refreshes the player through
/// the waiting screen, which hands the server's reply to that action.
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

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        for (var @enum = base.Usurp(state, messages); @enum.MoveNext(); )
        {
            yield return @enum.Current;
        }

        ShooterMessageHelper.OnType(messages).Case<Action<ShooterResponse>>(delegate(Action<ShooterResponse> onResponse)
        {
            // Set before Next so the waiting screen is allowed to open over the lobby.
            IsAvailable = true;
            ShooterUIManager.Instance.Next("STATE_NET", ShooterClientPool.Instance.AddOrUpdateUser(null), onResponse);
        });
    }
}
