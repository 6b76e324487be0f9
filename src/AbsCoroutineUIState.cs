using System;
using System.Collections;
using UnityEngine;
using Jalrinor.UI;

/// <summary>
/// Screen state whose transitions are coroutines, run on the Handler singleton since a state is not
/// a MonoBehaviour. IsAvailable stays false from the start of a hook until it ends, so the manager
/// refuses other moves while the screen animates.
/// </summary>
public abstract class AbsCoroutineUIState : AbsUIState
{
    public override void Suppress(AbsUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        StartCoroutine(Transit(Suppress(state, messages), onStart, onFinish));
    }

    public override void Suppressed(AbsUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        StartCoroutine(Transit(Suppressed(state, messages), onStart, onFinish));
    }

    public override void Usurp(AbsUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        // Records where to go back to, but not when the caller's own LastState is this state, as
        // AbsNormalUIState does.
        if (state != null && state.LastState != this)
        {
            LastState = state;
        }
        StartCoroutine(Transit(Usurp(state, messages), onStart, onFinish));
    }

    public override void Usurped(AbsUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        StartCoroutine(Transit(Usurped(state, messages), onStart, onFinish));
    }

    /// <summary>
    /// Starts a coroutine on the Handler; it runs up to its first yield before this returns.
    /// </summary>
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        return Handler.Instance.StartCoroutine(routine);
    }

    /// <summary>
    /// An exception thrown in the hook ends the coroutine, leaving this state unavailable and
    /// skipping onFinish.
    /// </summary>
    private IEnumerator Transit(IEnumerator hook, Action onStart, Action onFinish)
    {
        if (onStart != null)
        {
            onStart();
        }
        IsAvailable = false;
        while (hook.MoveNext())
        {
            yield return hook.Current;
        }
        IsAvailable = true;
        if (onFinish != null)
        {
            onFinish();
        }
    }

    public abstract IEnumerator Suppress(AbsUIState state, params object[] messages);

    public abstract IEnumerator Suppressed(AbsUIState state, params object[] messages);

    public abstract IEnumerator Usurp(AbsUIState state, params object[] messages);

    public abstract IEnumerator Usurped(AbsUIState state, params object[] messages);
}
