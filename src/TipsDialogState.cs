/*
 * UI state for the tips panel; when it takes over, a TipsDialog.Message found among the messages
 * by ShooterMessageHelper is shown on the pooled TipsDialog before the base takeover runs.
 */
using System.Collections;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.UI;

public class TipsDialogState : AbsShooterDialogCoroutineUIState {

	public override string Key() {
		return "STATE_TIPS";
	}

	public override string GoName() {
		return "tips_dialogpanel";
	}

	public override bool IsShowFeatureView() {
		return true;
	}

	public override IEnumerator Usurp(AbsUIState state, params object[] messages) {
		ShooterMessageHelper.OnType(messages).
		Case<TipsDialog.Message>((message) => {
			GameObjectPool.Instance.FindComponent<TipsDialog>("TipsDialog").Show(message);	
		});
		yield return base.Usurp(state, messages);
	}
}
