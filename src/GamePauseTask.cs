/*
 * Posts one game event when processed: GamePause if the task was built with pause true, otherwise
 * GameContinue.
 */
using UnityEngine;

public class GamePauseTask : AbsShooterNormalTask
{
    bool pause;
    public GamePauseTask(bool pause)
    {
        this.pause = pause;
    }

    public override void OnProccess()
    {
        if (pause)
        {
            GameManager.Post(GameEvent.GameEventType.GamePause);
        }
        else
        {
            GameManager.Post(GameEvent.GameEventType.GameContinue);
        }
    }
}
