/*
 * A dialog UI state with key "STATE_DAILYREWARD" that uses the "dailyreward_01panel" object. Its
 * Usurp runs the base coroutine to the end, then resets the reward list and logs the currently
 * available day.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;

public class DailyRewardState : AbsShooterDialogCoroutineUIState {
	
    public override string GoName()
    {
        return "dailyreward_01panel";
    }
	
	public override bool IsShowFeatureView() {
		return false;
	}
	
	 public override string Key()
    {
        return "STATE_DAILYREWARD";
    }
	
	 public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        IEnumerator baseRoutine = base.Usurp(state, messages);
        // Passing on the base routine's yields makes the reset and the log wait until the base
        // Usurp has finished.
        while (baseRoutine.MoveNext()) {
            yield return baseRoutine.Current;
        }
		GameObjectPool.Instance.FindComponent<DailyRewardAdapter>("_UI").Reset();
		FlurryLogger.Instance.DailyBonus_Open(ShooterDailyBonus.Instance.GetAvailableDay());
    }
}
