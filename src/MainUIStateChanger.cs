/*
 * On start, opens the UI state named in the ShooterMain scene parameters and allows back
 * navigation only after a delay of 1.
 */
using static Dev;
using Jalrinor.Cs;
using UnityEngine;

public class MainUIStateChanger : MonoBehaviour
{

	private void Start()
	{
		var param = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
		SingletonScript<ShooterUIManager>.Instance.Next(param.uiStateName, param.messages);
		SingletonScript<Handler>.Instance.HandleDelay(_ =>
		{
			SingletonScript<ShooterUIManager>.Instance.canBack = true;
		}, 1);
	}
}
