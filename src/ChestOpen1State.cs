/*
 * Dialog state for opening a single-reward chest. It hides the first reward background, shows the
 * chest TipsDialog from a TipsDialog.Message, then passes through the base dialog coroutine's
 * yields.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using Jalrinor.UI;
public class ChestOpen1State : AbsShooterDialogCoroutineUIState {
	
	public override ShowType GetShowType() {
		return ShowType.Scale;
	}
	public override string GoName() {
		return "chestopen1_dialogpanel";
	}
	public override bool IsShowFeatureView() {
		return true;
	}
	public override string Key() {
		return "STATE_CHEST_OPEN1";
	}
	public override IEnumerator Usurp (AbsUIState state, params object[] messages) {
		// Hidden here so the glow appears only when the opening sequence enables it.
		GameObjectPool.Instance.FindComponent<UISprite>("chestopen1_dialog_reward_bg1").enabled = false;
		ShooterMessageHelper.OnType(messages)
			.Case((TipsDialog.Message message)=>{
				GameObjectPool.Instance.FindComponent<TipsDialog>("ChestOpen1TipsDialog").Show(message);
			});

		for(IEnumerator enumerator = base.Usurp (state, messages); enumerator.MoveNext();) {
			yield return enumerator.Current;
		}
	}
	/// <summary>
	/// The getter always returns null, while the setter still stores the value in the base class.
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
