/*
 * UI state STATE_RATE for the rate_dialogpanel object. When usurped, it shows a TipsDialog message
 * on the RateDialog component and then runs the base usurp steps. When suppressed, it deactivates
 * the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.UI;
using Jalrinor.Tasks;
using Jalrinor.Excel;

public class RateState : AbsShooterDialogCoroutineUIState
{
	public override string GoName ()
	{
		return "rate_dialogpanel";
	}

	public override bool IsShowFeatureView()
	{
		return false;
	}

	public override string Key ()
	{
		return "STATE_RATE";
	}

	/// <summary>
	/// The getter reports true whatever the setter has passed to the base.
	/// </summary>
	public override bool IsAvailable
	{
		get
		{
			return true;
		}
		set {
			base.IsAvailable = value;
		}
	}

	public override IEnumerator Usurp (Jalrinor.UI.AbsUIState state, params object[] messages)
	{
		ShooterMessageHelper.OnType(messages).Case((TipsDialog.Message message)=>{
			GameObjectPool.Instance.FindComponent<TipsDialog>("RateDialog").Show(message);
		});	

		IEnumerator coroutine = base.Usurp(state, messages);
		// Relays each step of the base coroutine, so its waits run inside this one.
		while(coroutine.MoveNext())
		{
			yield return coroutine.Current;
		}
	}

	public override IEnumerator Suppressed (Jalrinor.UI.AbsUIState state, params object[] messages)
	{
		GameObjectPool.Instance.Find("rate_dialogpanel").SetActiveRecursively(false);
		yield return null;
	}
}
