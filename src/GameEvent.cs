/*
 * Event payload naming which game lifecycle moment occurred, with optional message arguments.
 */
using Jalrinor.Events;

public class GameEvent : IEvent
{
    public enum GameEventType{
        GameInit,
        GameStart,
        GamePause,
        GameContinue,
        GameOver,
        PlayerKilled,
    }

    public GameEventType gameEventType;
    public object[] messages;
}
