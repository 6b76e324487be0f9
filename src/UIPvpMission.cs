/*
 * Fades the screen to black. After the 0.3 s fade, it sets the main scene to open in STATE_PVP and
 * reloads ShooterMain through the ShooterLoading scene.
 */
using com.veltevia.gameserver.shooter;
using static Dev;
using System;
using Jalrinor.Cs;
using Jalrinor.Scenes;

public class UIPvpMission : AbsShooterNormalTask
{
	public override void OnProccess()
	{
		UnityEngine.Time.timeScale = 1f;
		UISprite uISprite = GameObjectPool.Instance.FindComponent<UISprite>("black");
		uISprite.gameObject.SetActiveRecursively(true);
		uISprite.enabled = true;
		UIHelper.Begin(uISprite.GetComponent<TweenAlpha>(), 0f, 1f, 0.3f, UITweener.Style.Once, null);
		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(delegate
		{
			MainSceneParam sceneParam = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
			sceneParam.uiStateName = "STATE_PVP";
			// This callback is handed to the main scene as its only message. It ignores the
			// response it gets and re-enters STATE_PVP through ShooterUIManager.
			Action<ShooterResponse> onResponse = delegate(ShooterResponse response)
			{
				Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Next("STATE_PVP", new object[0]);
			};
			sceneParam.messages = new object[]
			{
				onResponse
			};
			ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
			SceneManager.Instance.LoadLevelAsync("ShooterLoading", "ShooterMain", SingletonScript<Handler>.Instance);
		}, 0.3f);
	}
}
