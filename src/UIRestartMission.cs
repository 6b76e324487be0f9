/*
 * Returns from a mission to the main scene with the same black fade and 0.3 s delay as quitting.
 * It opens STATE_READY unless the tutorial flags send the player to STATE_MAIN.
 */
using static Dev;
using Jalrinor.Cs;
using Jalrinor.Scenes;

public class UIRestartMission : AbsShooterNormalTask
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
			// The test reduces to this: not all tutorials done, or the mission or upgrade tutorial
			// flag set. Passing picks STATE_READY; failing picks STATE_MAIN.
			if (!GameContext.Instance.tutorials_all || (GameContext.Instance.tutorials_all && (GameContext.Instance.tutorials_mission || GameContext.Instance.tutorials_upgrade)))
			{
				sceneParam.uiStateName = "STATE_READY";
				ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
			}
			else
			{
				sceneParam.uiStateName = "STATE_MAIN";
				ShooterSceneParam.SetSceneParam("ShooterMain", sceneParam);
			}
			SceneManager.Instance.LoadLevelAsync("ShooterLoading", "ShooterMain", SingletonScript<Handler>.Instance);
		}, 0.3f);
	}
}
