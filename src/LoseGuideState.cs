/*
 * Runs the post-loss hint dialog as a UI state that opens with a scale animation. Usurp keeps its
 * messages and fills the pooled "LoseGuideDialog" from any TipsDialog message before the base
 * transition. Suppress fills the dialog again from the kept messages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.UI;

public class LoseGuideState : AbsShooterDialogCoroutineUIState
{
    /// <summary>
    /// Set only by Usurp. Suppress depends on it, so Usurp must run first.
    /// </summary>
    object[] msgs;

    public override ShowType GetShowType()
    {
        return ShowType.Scale;
    }

    public override string GoName()
    {
        return "loseguide_dialogpanel";
    }

    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override string Key()
    {
        return "STATE_LOSE_GUIDE";
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        ShooterMessageHelper.OnType(msgs).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("LoseGuideDialog").Show(message);
        });
        IEnumerator coroutine = base.Suppress(state, msgs);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        msgs = messages;
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("LoseGuideDialog").Show(message);
        });
        // Yields the base transition step by step, after the dialog content is set.
        IEnumerator coroutine = base.Usurp(state, messages);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public override bool IsAvailable
    {
        // Always true; the value given to the setter goes only to the base.
        get
        {
            return true;
        }
        set
        {
            base.IsAvailable = value;
        }
    }
}
