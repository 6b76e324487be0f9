/*
 * Results screen for a won duel: opening it switches on its pooled panel and every child, and it
 * names no state to go back to.
 */
using System.Collections;
using Jalrinor.UI;

/// <summary>
/// Results screen after a won duel, beside PvpLoseState.
/// </summary>
public class PvpWinState : AbsShooterPanelCoroutineUIState
{
    public override string Key()
    {
        return "STATE_PVP_WIN";
    }

    public override string GoName()
    {
        return "pvpwin_01panel";
    }

    public override AbsUIState LastState
    {
        get
        {
            return null;
        }
    }

    public override void Reset(AbsUIState fromState, params object[] messages)
    {
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // Finds the panel under GoName in the pool, then yields once, so the coroutine ends after
        // a single step.
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        yield return null;
    }
}
