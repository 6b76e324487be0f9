/*
 * Flips the pause state by posting GamePause unless GameManager's current event is already
 * GamePause, in which case it posts GameContinue.
 */
using Jalrinor.Cs;

public class GameToggleTask : AbsShooterNormalTask
{
    public override void OnProccess()
    {
        if (SingletonScript<GameManager>.Instance.currentEvent != GameEvent.GameEventType.GamePause)
        {
            GameManager.Post(GameEvent.GameEventType.GamePause);
        }
        else
        {
            GameManager.Post(GameEvent.GameEventType.GameContinue);
        }
    }
}
