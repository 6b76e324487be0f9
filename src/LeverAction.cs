/*
 * Camera action that enables a LeverLookAt on Enter and, when messages[0] holds a Vector3,
 * restarts a coroutine that each frame points the lever's euler at that target. Exit disables it,
 * ends the loop and passes control to the next action.
 */
using UnityEngine;
using System.Collections;

public class LeverAction : MonoBehaviour,ICameraAction,ICameraRotate {
	public LeverLookAt leverLookAt;

	public bool lookAt = false;

	private Coroutine lookAtRoutine;
	
	public void Enter(ICameraAction lastAction, params object[] messages){
		//messages[0] = target
		if(lookAtRoutine != null)
			StopCoroutine(lookAtRoutine);
		if(messages != null && messages.Length > 0)
			lookAtRoutine = StartCoroutine(LookAt((Vector3)messages[0]));
		
		if(leverLookAt.enabled == false)
			leverLookAt.enabled = true;
	}
	
	public void Exit(ICameraAction nextAction, params object[] messages){
		leverLookAt.enabled = false;
		
		lookAt = false;
		
		if(nextAction != null)
			nextAction.Enter(this, messages);
	}
	
	IEnumerator LookAt(Vector3 target){
		lookAt = true;
		
		while(lookAt){
			Vector3 euler = leverLookAt.CalcEuler(target);
			leverLookAt.euler = euler;
			yield return null;
		}
	}
	
	public void Refresh(){
		
	}

    public void Rotate(Vector3 offset, float t)
    {
        // Vector3.Lerp clamps t, so this adds offset scaled by t; while the LookAt loop runs, it
        // overwrites the result on the next frame.
        leverLookAt.euler = Vector3.Lerp(leverLookAt.euler, leverLookAt.euler + offset, t);
    }
}
