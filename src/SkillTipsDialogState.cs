/*
 * A UI state registered under the key STATE_SKILLTIPS, the key SkillAdapter passes to Next. It
 * shows skilltips_dialogpanel with a scale transition.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Events;
using Jalrinor.UI;

public class SkillTipsDialogState : AbsShooterDialogCoroutineUIState
{
	public override AbsShooterDialogCoroutineUIState.ShowType GetShowType()
	{
		return AbsShooterDialogCoroutineUIState.ShowType.Scale;
	}

	public override string GoName()
	{
		return "skilltips_dialogpanel";
	}

	public override bool IsShowFeatureView()
	{
		return true;
	}

	public override string Key()
	{
		return "STATE_SKILLTIPS";
	}

	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		// Fills the SkillTipsDialog with the TipsDialog.Message before the base transition starts,
		// then relays each step of the base coroutine.
		ShooterMessageHelper.OnType(messages).Case(delegate(TipsDialog.Message message)
		{
			GameObjectPool.Instance.FindComponent<TipsDialog>("SkillTipsDialog").Show(message);
		});
		IEnumerator _rtn = base.Usurp(state, messages);
		while (_rtn.MoveNext())
		{
			object _cur = _rtn.Current;
			yield return _cur;
		}
		yield break;
	}
}
