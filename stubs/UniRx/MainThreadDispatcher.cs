// Stand-in for UniRx's MainThreadDispatcher (the reactive library is not rebuilt): a kept object
// whose Update runs the actions posted from any thread, and drives Observable.EveryUpdate.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public class MainThreadDispatcher : MonoBehaviour
    {
        static readonly Queue<Action> posted = new Queue<Action>();
        static MainThreadDispatcher instance;

        /// <summary>Runs the action on the main thread in the dispatcher's next Update.</summary>
        public static void Post(Action action)
        {
            lock (posted) posted.Enqueue(action);
            Host.Post(Ensure);
        }

        internal static void Ensure()
        {
            if (instance != null) return;
            GameObject go = new GameObject("MainThreadDispatcher");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<MainThreadDispatcher>();
        }

        void Update()
        {
            while (true)
            {
                Action action;
                lock (posted)
                {
                    if (posted.Count == 0) break;
                    action = posted.Dequeue();
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            Observable.Update(Time.frameCount);
        }
    }
}
