/*
 * UI state for the weapon trial panel, shown with the scale animation; on takeover it hands its
 * first message, cast to WeaponInfo, to the pooled TryAdapter before the base takeover runs.
 */
using System.Collections;
using Jalrinor;
using Jalrinor.Excel;
using Jalrinor.UI;

public class TryState : AbsShooterDialogCoroutineUIState {

	public override string Key() {
		return "STATE_TRY";
	}

	public override string GoName() {
		return "try_01panel";
	}

	public override bool IsShowFeatureView() {
		return true;
	}

	public override AbsShooterDialogCoroutineUIState.ShowType GetShowType() {
		return ShowType.Scale;
	}

	public override IEnumerator Usurp(AbsUIState state, params object[] messages) {
		// An empty message array, or a first message that is not a WeaponInfo, throws here.
		GameObjectPool.Instance.FindComponent<TryAdapter>("TryAdapter").Show((WeaponInfo)messages[0]);
		yield return base.Usurp(state, messages);
	}

}
