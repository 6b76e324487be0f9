// Stand-in for NGUI's EventDelegate (the UI library is not rebuilt): a callback kept in a list, run by tweens and sliders, and dropped after one run when oneShot.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;

    /// <summary>Removed from its list after it has run once.</summary>
    internal bool oneShot;

    internal EventDelegate(Callback call)
    {
        mCallback = call;
    }

    internal void Execute()
    {
        if (mCallback != null) mCallback();
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    /// <summary>Adds the callback unless the list already holds it; then the one held is returned.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        foreach (EventDelegate del in list)
            if (del != null && del.mCallback == callback) return del;
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    /// <summary>Puts a delegate back into a list unless the list holds its callback already.</summary>
    internal static void Add(List<EventDelegate> list, EventDelegate ed)
    {
        foreach (EventDelegate del in list)
            if (del != null && del.mCallback == ed.mCallback) return;
        list.Add(ed);
    }

    /// <summary>Runs every delegate of the list in order and removes the oneShot ones; a callback may change the list,
    /// and one that throws is logged without stopping the rest, as NGUI does.</summary>
    internal static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                try
                {
                    del.Execute();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            i++;
        }
    }
}
