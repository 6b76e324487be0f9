/*
 * Registers a UI state under the key STATE_LOADING_MISSION whose enter and leave handlers do
 * nothing.
 */
using UnityEngine;
using Jalrinor.Scenes;

public class LoadingMissionState : AbsShooterNormalUIState {
	public string originalSceneName;

	public override string Key() {
		return "STATE_LOADING_MISSION";
	}
	
	public override void Usurp(Jalrinor.UI.AbsUIState state, params object[] messages) {
	}
	
	public override void Usurped(Jalrinor.UI.AbsUIState state, params object[] messages){
	}
}
