/*
 * Leaves a mission for the main menu. It blocks back navigation, resets the time scale and fades
 * the black overlay in over 0.3 s. Once the fade is done, it loads ShooterMain in STATE_MAIN
 * through the ShooterLoading scene.
 */
using static Dev;
using Jalrinor.Cs;
using Jalrinor.Scenes;

public class UIQuitMission : AbsShooterNormalTask
{
	public override void OnProccess()
	{
		SingletonScript<ShooterUIManager>.Instance.canBack = false;
		UnityEngine.Time.timeScale = 1f;
		UISprite uISprite = GameObjectPool.Instance.FindComponent<UISprite>("black");
		uISprite.gameObject.SetActiveRecursively(true);
		uISprite.enabled = true;
		UIHelper.Begin(uISprite.GetComponent<TweenAlpha>(), 0f, 1f, 0.3f, UITweener.Style.Once, null);
		Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(delegate
		{
			MainSceneParam sceneParam = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
			sceneParam.uiStateName = "STATE_MAIN";
			ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
			SceneManager.Instance.LoadLevelAsync("ShooterLoading", "ShooterMain", SingletonScript<Handler>.Instance);
		}, 0.3f);
	}
}
