/*
 * UI state for the daily challenge panel, keyed STATE_DAILYCHALLENGE and shown with the feature
 * view; before running the base Usurp coroutine it resets the challenge adapter on the _UI object,
 * so the list is reset each time the panel is entered.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;

public class DailyChallengeState : AbsShooterDialogCoroutineUIState
{    
    public override string GoName()
    {
        return "dailychanllenge_01panel";
    }

    public override bool IsShowFeatureView()
    {        
        return true;
    }

    public override string Key()
    {
        return "STATE_DAILYCHALLENGE";
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
		GameObjectPool.Instance.FindComponent<DailyChallengeAdapter>("_UI").Reset();

        IEnumerator enumerator = base.Usurp(state, messages);
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
    }

}
