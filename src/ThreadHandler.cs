/*
 * Runs work off the main thread, one piece after another in the order given, on a worker thread of
 * its own. Run<T> hands the work's result back on the main thread: it waits in a queue until the
 * next Update of this script.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Jalrinor.Cs;

public class ThreadHandler : SingletonScript<ThreadHandler>
{
    private Queue<Action> works = new Queue<Action>();

    private Queue<Action> results = new Queue<Action>();

    private Thread thread;

    private bool stopped;

    void OnDestroy()
    {
        // The worker ends once the work given so far is done.
        lock (works)
        {
            stopped = true;
            Monitor.Pulse(works);
        }
    }

    public void Run(Action work)
    {
        lock (works)
        {
            works.Enqueue(work);
            if (thread == null)
            {
                thread = new Thread(Work);
                thread.IsBackground = true;
                thread.Start();
            }
            Monitor.Pulse(works);
        }
    }

    /// <summary>
    /// onResult, when given, gets the result on the main thread.
    /// </summary>
    public void Run<T>(Func<T> work, Action<T> onResult = null)
    {
        Run(() => {
            T result = work();
            if (onResult != null)
            {
                lock (results)
                {
                    results.Enqueue(() => onResult(result));
                }
            }
        });
    }

    void Update()
    {
        while (true)
        {
            Action result;
            lock (results)
            {
                if (results.Count == 0)
                {
                    return;
                }
                result = results.Dequeue();
            }
            result();
        }
    }

    /// <summary>
    /// A failing piece of work is logged and the next one runs; a Run<T> whose work failed hands
    /// back nothing.
    /// </summary>
    private void Work()
    {
        while (true)
        {
            Action work;
            lock (works)
            {
                while (works.Count == 0 && !stopped)
                {
                    Monitor.Wait(works);
                }
                if (works.Count == 0)
                {
                    return;
                }
                work = works.Dequeue();
            }
            try
            {
                work();
            }
            catch (Exception e)
            {
                Dev.Log.E(e);
            }
        }
    }
}
