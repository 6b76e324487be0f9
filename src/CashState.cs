/*
 * Defines the cash shop panel state, which is shown immediately and without the feature view. When
 * it usurps another state, it first runs the base steps, then resets the bucks list and logs the
 * shop opening with that other state's key.
 */
using System.Collections;
using Jalrinor.UI;

public class CashState : AbsShooterDialogCoroutineUIState
{
	public override AbsShooterDialogCoroutineUIState.ShowType GetShowType()
	{
		return ShowType.Immediately;
	}

	public override string GoName()
	{
		return "shop_01panel";
	}

	public override bool IsShowFeatureView()
	{
		return false;
	}

	public override string Key()
	{
		return "STATE_CASH";
	}

	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		IEnumerator enumerator = base.Usurp(state, messages);
		while (enumerator.MoveNext())
		{
			yield return enumerator.Current;
		}
		GameObjectPool.Instance.FindComponent<BucksAdapter>("_UI").Reset();
		Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Open(state.Key());
	}
}
