/*
 * Game-time timer on the frame loop: CurrentTime counts the scaled seconds since StartTimer while
 * it runs, and reaching targetTime stops it and fires OnTimeUp once. Pause keeps CurrentTime,
 * Stop sets it back to 0.
 */
using UnityEngine;
using Jalrinor.Components;
using Jalrinor.GameObjects;

public class Timer : MonoBehaviour
{
    public enum TimerEvent
    {
        OnTimeUp,
    }

    public delegate void OnTimerEvent(TimerEvent timerEvent);

    public float targetTime;

    public bool isRunning;

    public OnTimerEvent onTimerEvent;

    private float currentTime;

    public float CurrentTime
    {
        get
        {
            return currentTime;
        }
    }

    /// <summary>
    /// The timer on the object of that name; the object and the timer are made when missing.
    /// </summary>
    public static Timer GetInstance(string name)
    {
        return ComponentHelper.Get<Timer>(GameObjectHelper.FindOrNew(name));
    }

    public void Continue()
    {
        isRunning = true;
    }

    public void Pause()
    {
        isRunning = false;
    }

    public void StartTimer()
    {
        currentTime = 0;
        isRunning = true;
    }

    public void Stop()
    {
        isRunning = false;
        currentTime = 0;
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        currentTime += Time.deltaTime;
        if (currentTime >= targetTime)
        {
            currentTime = targetTime;
            isRunning = false;
            if (onTimerEvent != null)
            {
                onTimerEvent(TimerEvent.OnTimeUp);
            }
        }
    }
}
