/*
 * Dialog state that shows the pooled ChoiceDialog with a ChoiceDialog.Message, if one is passed,
 * and then passes through the base dialog coroutine's yields.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;
public class ChoiceDialogState : AbsShooterDialogCoroutineUIState {
	
	public override string GoName() {
		return "choice_dialogpanel";
	}
	public override bool IsShowFeatureView() {
		return true;
	}
	public override string Key() {
		return "STATE_CHOICE";
	}
	public override IEnumerator Usurp (AbsUIState state, params object[] messages) {
		ShooterMessageHelper.OnType(messages)
			.Case((ChoiceDialog.Message message)=>{
				GameObjectPool.Instance.FindComponent<ChoiceDialog>("ChoiceDialog").Show(message);
			});
		for(IEnumerator enumerator = base.Usurp (state, messages); enumerator.MoveNext();) {
			yield return enumerator.Current;
		}
	}
}
