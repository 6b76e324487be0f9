using System.Collections;
using Jalrinor.Cs;
using Jalrinor.UI;

/// <summary>
/// Pause menu of a mission: entering it pauses the game and shows pause_01panel, leaving it lets
/// the game go on. Going back leads to STATE_PLAYING, as STATE_PLAYING goes back to this state.
/// </summary>
public class PauseState : AbsShooterCoroutineUIState
{
    public override string Key()
    {
        return "STATE_PAUSE";
    }

    /// <summary>
    /// The hooks end without a yield, so the transition is over before Next or Last returns and an
    /// IsAvailable set by GameManager right after it stays.
    /// </summary>
    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find("pause_01panel").SetActiveRecursively(true);
        Submit(new GamePauseTask(true));
        yield break;
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find("pause_01panel").SetActiveRecursively(false);
        Submit(new GamePauseTask(false));
        yield break;
    }

    public override AbsUIState LastState
    {
        get
        {
            return SingletonScript<ShooterUIManager>.Instance.Get("STATE_PLAYING");
        }
    }
}
