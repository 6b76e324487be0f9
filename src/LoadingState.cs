/*
 * UI state STATE_LOADING that, when entered outside the ShooterLoading scene, loads that scene
 * asynchronously and records the scene it left.
 */
using UnityEngine;
using Jalrinor.Scenes;

public class LoadingState : AbsShooterNormalUIState {
	public string originalSceneName;

	public override string Key() {
		return "STATE_LOADING";
	}
	
	public override void Usurp(Jalrinor.UI.AbsUIState state, params object[] messages) {
		if(Application.loadedLevelName != "ShooterLoading") {
			// originalSceneName is passed before being overwritten, so this call gets the
			// previously stored name.
			SceneManager.Instance.LoadLevelAsync("ShooterLoading", originalSceneName, Jalrinor.Cs.SingletonScript<Handler>.Instance);
		    originalSceneName = Application.loadedLevelName;
		}
	}
	
	public override void Usurped(Jalrinor.UI.AbsUIState state, params object[] messages){
	}
}
