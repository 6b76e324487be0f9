/*
 * Opens the weekly prize dialog and, once the base opening coroutine has finished, resets the
 * PvpRewardAdapter found in the pool.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;
using Jalrinor.Cs;
using Jalrinor;
using com.veltevia.gameserver.shooter;

public class PvpPrizeState : AbsShooterDialogCoroutineUIState 
{
	public override string Key()
	{
		return "STATE_PVP_PRIZE";
	}

	public override string GoName()
	{
		return "weeklyprize_01panel";
	}

	public override bool IsShowFeatureView()
	{
		return false;
	}
	
	public override System.Collections.IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		// Every step of the base coroutine is yielded first, so the adapter is reset only after
		// the dialog is set up.
		for (var @enum = base.Usurp(state, messages); @enum.MoveNext(); )
		{
			yield return @enum.Current;
		}

		GameObjectPool.Instance.FindComponent<PvpRewardAdapter>("PvpRewardAdapter").Reset();
	}
}
