/*
 * Cooldowns and locks per key (a KeyTicker each), advanced by Update once a frame on game time.
 * A key with no ticker never blocks: it is not running, its percent is 1 and it is visitable.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeyTickers<T>
{
    private Dictionary<T, KeyTicker<T>> tickers = new Dictionary<T, KeyTicker<T>>();

    /// <summary>
    /// Adding a key again replaces its ticker with a free one of the new time.
    /// </summary>
    public void AddTicker(T key, float time)
    {
        tickers[key] = new KeyTicker<T>(key, time);
    }

    public float CountDownPercent(T key)
    {
        KeyTicker<T> ticker = FindTicker(key);
        return ticker != null ? ticker.CountDownPercent() : 1f;
    }

    public KeyTicker<T> FindTicker(T key)
    {
        KeyTicker<T> ticker;
        tickers.TryGetValue(key, out ticker);
        return ticker;
    }

    public bool IsLocker(T key, object locker)
    {
        KeyTicker<T> ticker = FindTicker(key);
        return ticker != null && ticker.IsLocker(locker);
    }

    public bool IsRunning(T key)
    {
        KeyTicker<T> ticker = FindTicker(key);
        return ticker != null && ticker.IsRunning();
    }

    public bool IsVisitable(T key, object locker)
    {
        KeyTicker<T> ticker = FindTicker(key);
        return ticker == null || ticker.IsVisitable(locker);
    }

    public void ResetTicker(T key)
    {
        KeyTicker<T> ticker = FindTicker(key);
        if (ticker != null)
        {
            ticker.Reset();
        }
    }

    /// <summary>
    /// Starts the key's ticker with no locker, so it blocks everyone; a key with no ticker is left
    /// alone.
    /// </summary>
    public void Trigger(T key)
    {
        Trigger(key, null);
    }

    public void Trigger(T key, object locker)
    {
        KeyTicker<T> ticker = FindTicker(key);
        if (ticker != null)
        {
            ticker.Trigger(locker);
        }
    }

    public void Unlock(T key)
    {
        ResetTicker(key);
    }

    public void Update()
    {
        foreach (KeyTicker<T> ticker in tickers.Values)
        {
            ticker.Update(Time.deltaTime);
        }
    }
}
