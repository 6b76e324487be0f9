/*
 * UI state for the credit panel, keyed STATE_CREDIT and shown without the feature view; when
 * suppressed it deactivates the panel and waits one frame, and on Usurp it replays the base
 * coroutine step by step.
 */
using Jalrinor.Cs;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.UI;

public class CreditState : AbsShooterDialogCoroutineUIState 
{
    public override string GoName()
    {
        return "credit_dialogpanel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_CREDIT";
    }

    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find("credit_dialogpanel").SetActiveRecursively(false);
        yield return null;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        IEnumerator enumerator = base.Usurp(state, messages);
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
    }

    public override bool IsAvailable
    {
        // Always reports available; a set still reaches the base property but never changes what
        // this getter returns.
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
