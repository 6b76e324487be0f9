/*
 * A timed lock for one key: Trigger starts it for `time` seconds of game time, remembering who
 * triggered it (the locker, or null). While it runs only the locker may visit; when it has run
 * its time, or is reset, it is free for everyone again.
 */
public class KeyTicker<T>
{
    public T key;

    public float time;

    private float currentTime;

    private object locker;

    private bool running;

    public KeyTicker(T key, float time)
    {
        this.key = key;
        this.time = time;
    }

    /// <summary>
    /// The share of the time that has passed, from 0 just after Trigger to 1 when free.
    /// </summary>
    public float CountDownPercent()
    {
        return running ? currentTime / time : 1f;
    }

    public bool IsLocker(object locker)
    {
        return running && this.locker == locker;
    }

    public bool IsRunning()
    {
        return running;
    }

    public bool IsVisitable(object locker)
    {
        return !running || this.locker == locker;
    }

    public void Reset()
    {
        running = false;
        currentTime = 0;
        locker = null;
    }

    /// <summary>
    /// Triggering a running ticker starts its time again, for the new locker.
    /// </summary>
    public void Trigger(object locker)
    {
        running = true;
        currentTime = 0;
        this.locker = locker;
    }

    public void Update(float deltaTime)
    {
        if (running)
        {
            currentTime += deltaTime;
            if (currentTime >= time)
            {
                Reset();
            }
        }
    }
}
