/*
 * Main-thread dispatcher built on a singleton MonoBehaviour. Each integer code maps to one action,
 * and SendMessage calls that action immediately, or does nothing if no action is registered. The
 * coroutine overloads run enumerators one after another on this object. HandleDelay waits in real
 * time before calling an action, so the delay still passes while game time is paused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Jalrinor.Cs;

public class Handler : SingletonScript<Handler> {
	private Dictionary<int, Action<Message>> actionDict = new Dictionary<int, Action<Message>>();
	
	public void AddHandleAction(int what, Action<Message> action) {
		// Indexer assignment replaces any earlier action for the same code instead of throwing.
		actionDict[what] = action;
	}
	
	public void ClearHandleAction() {
		actionDict.Clear();
	}
	
	public Action<Message> GetHandleAction(int what) {
		Action<Message> action;
		actionDict.TryGetValue(what, out action);
		return action;
	}
	
	public void Handle(Action<Message> action) {
		Handle(action, null);
	}
	
	public void Handle(params IEnumerator[] coroutines) {
		StartCoroutine(HandleC(coroutines));
	}
	
	/// <summary>
	/// 即刻在主线程调用Action(不阻塞主线程)
	/// </summary>
	/// <param name="action">Action.</param>
	/// <param name="message">Message.</param>
	public void Handle(Action<Message> action, Message message){
		// Calls the action directly on the calling thread before returning.
		action(message);
	}

	public IEnumerator HandleC(params IEnumerator[] coroutines) {
    	// Each enumerator runs to completion before the next one starts, and every yielded value
    	// is passed through, so Unity still honours waits such as WaitForSeconds inside them.
    	for(int i = 0; i < coroutines.Length; i++) {
    		var coroutine = coroutines[i];
	        while (coroutine.MoveNext()) {
	            yield return coroutine.Current;
	        }
    	}        
    }
	
	public void HandleDelay(Action<Message> action, float time){
		HandleDelay(action, null, time);
	}
	
	public void HandleDelay(Action<Message> action, Message message, float time){
		StartCoroutine(HandleDelayC(action, message, time));
	}
	
	/// <summary>
	/// 延时的去主线程调用Action(不会阻塞主线程)
	/// </summary>
	/// <param name="action">Action.</param>
	/// <param name="message">Message.</param>
	/// <param name="time">Time.</param>
	private IEnumerator HandleDelayC(Action<Message> action, Message message, float time) {
		var coroutine = WaitForRealSeconds(time);
		if(coroutine != null) {
			while (coroutine.MoveNext()) {
	            yield return coroutine.Current;
	        }
        }
        if (action != null) {
        	try {
        		action(message);
        	} catch (Exception e) {
        		// Any exception from the action is caught and logged here, so a failing action
        		// does not break the coroutine.
        		Debug.LogException(e);
        	}
		}          
    }
    
	public void RemoveHandleAction(int what) {
		actionDict.Remove(what);
	}
	
	public void SendMessage(Message message) {
		// message.what selects the action, so a null message throws here before the lookup.
		Action<Message> action = GetHandleAction(message.what);
		if (action != null) {
			action(message);
		}
	}
	
	public void SendMessage(int what) {
		Action<Message> action = GetHandleAction(what);
		if (action != null) {
			action(null);
		}
	}

	public CoroutineTask StartCoroutineWrapper(IEnumerator coroutine) {
		return new CoroutineTask(coroutine, true);
	}
	
	public static IEnumerator WaitForRealSeconds(float time) {
	    float start = Time.realtimeSinceStartup;
	    // Compares against real time since startup, so a time of 2 waits at least 2 seconds even
	    // while game time is paused. A zero or negative time ends without yielding at all.
	    while (Time.realtimeSinceStartup < start + time) {
	        yield return null;
	    }
	}
	
	public class Message {
		public int what;
		public object message;
	}
}
