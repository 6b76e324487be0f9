/*
 * Dialog state for opening a multi-reward chest. It hides the first reward background and puts the
 * chest's icon into five reward slots. It then shows the chest TipsDialog and passes through the
 * base dialog coroutine's yields.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using Jalrinor.UI;
public class ChestOpen5State : AbsShooterDialogCoroutineUIState {
	
	public override ShowType GetShowType() {
		return ShowType.Scale;
	}
	public override string GoName() {
		return "chestopen5_dialogpanel";
	}
	public override bool IsShowFeatureView() {
		return true;
	}
	public override string Key() {
		return "STATE_CHEST_OPEN5";
	}
	public override IEnumerator Usurp (AbsUIState state, params object[] messages) {
		// Hidden here so the glow appears only when the opening sequence enables it.
		GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_bg1").enabled = false;
		ShooterMessageHelper.OnType(messages)
			.Case((TipsDialog.Message message)=>{
				// All five slots get the same icon, the chest's own from the message, before the
				// tips dialog is shown.
				NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon1"), message.icon, true);
				NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon2"), message.icon, true);
				NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon3"), message.icon, true);
				NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon4"), message.icon, true);
				NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon5"), message.icon, true);
				GameObjectPool.Instance.FindComponent<TipsDialog>("ChestOpen5TipsDialog").Show(message);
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
