/*
 * Dialog state for the multi-reward list. It appears at once rather than scaling in, and only
 * passes through the base coroutine's yields.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.UI;
public class ChestReward5State : AbsShooterDialogCoroutineUIState {

	public override ShowType GetShowType() {
		return ShowType.Immediately;
	}
	public override string GoName() {
		return "chestreward5_dialogpanel";
	}
	public override bool IsShowFeatureView() {
		return true;
	}
	public override string Key() {
		return "STATE_CHEST_REWARD5";
	}
	public override IEnumerator Usurp (AbsUIState state, params object[] messages) {
		for(IEnumerator enumerator = base.Usurp (state, messages); enumerator.MoveNext();) {
			yield return enumerator.Current;
		}
	}
	/// <summary>
	/// The getter always returns null, while the setter stores the value in the base class.
	/// </summary>
	public override AbsUIState LastState {
		get {
			return null;
		}
		set {
			base.LastState = value;
		}
	}
}
