/*
 * Runs the first post-loss hint dialog as a UI state that opens with a scale animation. Usurp
 * stores its messages, fills the pooled "LoseGuide1Dialog" from any TipsDialog message, then runs
 * the base transition. Suppress refills the dialog from those stored messages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.UI;

public class LoseGuide1State : AbsShooterDialogCoroutineUIState
{
    /// <summary>
    /// Holds the messages from the last Usurp. Suppress reads these instead of its own arguments.
    /// </summary>
    object[] msgs;

    public override ShowType GetShowType()
    {
        return ShowType.Scale;
    }

    public override string GoName()
    {
        return "loseguide1_dialogpanel";
    }

    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override string Key()
    {
        return "STATE_LOSE_GUIDE1";
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        ShooterMessageHelper.OnType(msgs).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("LoseGuide1Dialog").Show(message);
        });
        // Steps the base coroutine by hand so its yields pass through this one, after the dialog
        // is filled.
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
            GameObjectPool.Instance.FindComponent<TipsDialog>("LoseGuide1Dialog").Show(message);
        });
        IEnumerator coroutine = base.Usurp(state, messages);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

    public override bool IsAvailable
    {
        // Always returns true, whatever was set. The setter still passes the value to the base.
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
