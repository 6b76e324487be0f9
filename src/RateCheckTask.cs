using UnityEngine;
using Jalrinor.Cs;
using Jalrinor;
using Jalrinor.Tasks;
using Jalrinor.UI;
using Jalrinor.Excel;

/// <summary>
/// Asks for a rating in the RateDialog while the player has not rated: rating opens the store
/// page and is remembered, closing asks again the next time.
/// </summary>
public class RateCheckTask : AbsShooterNormalTask
{
	public override void OnProccess()
	{
		if (!Singleton<GameContext>.Instance.st_rated)
		{
			ChangeState("STATE_RATE", new TipsDialog.Message(string.Empty, Localization.Get("RateTitle"), Localization.Get("RateContant"), Localization.Get("RateBtn"), delegate
			{
				Singleton<GameContext>.Instance.st_rated = true;
				Platform.Rate(Application.bundleIdentifier);
				BackState();
			}, delegate
			{
				BackState();
			}));
		}
	}
}
