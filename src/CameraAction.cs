/*
 * Keeps a list of camera behaviours and forwards camera requests to whichever one is current.
 * Shake, recoil, rotate and refresh go only to the current behaviour. Reference transform,
 * animation info and acc values are pushed to every behaviour, so each is ready when it becomes
 * current. Switching runs Exit on the old behaviour and Enter on the new one, and cover rotation
 * ranges are written straight into the shooter tricker singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Cs;

public class CameraAction : SingletonScript<CameraAction>, ICameraRotate, ICameraShake
{
	public List<AbsCameraAction> cameraActions;

	public AbsCameraAction currentAction;

	public bool isEnabled = true;

	public override void Awake()
	{
		base.Awake();
		// Every listed behaviour is initialised once here, before any of them can be made current.
		for (int i = 0; i < cameraActions.Count; i++)
		{
			cameraActions[i].Init();
		}
	}

	/// <summary>
	/// Matches the exact runtime type, so a subclass of actionType does not match; the first match
	/// in list order wins, and null comes back when none matches.
	/// </summary>
	public AbsCameraAction FindCameraAction(System.Type actionType)
	{
		for (int i = 0; i < cameraActions.Count; i++)
		{
			if (cameraActions[i] != null && cameraActions[i].GetType() == actionType)
			{
				return cameraActions[i];
			}
		}
		return null;
	}

	public bool IsCameraAction(System.Type actionType)
	{
		return currentAction != null && currentAction.GetType() == actionType;
	}

	public void Recoil(float value)
	{
		if (currentAction != null)
		{
			currentAction.Recoil(value);
		}
	}

	public void Refresh()
	{
		currentAction.Refresh();
	}

	public void Rotate(Vector3 offset, float t)
	{
		if (currentAction != null)
		{
			currentAction.Rotate(offset, t);
		}
	}

	public void SetAcc(int value)
	{
		for (int i = 0; i < cameraActions.Count; i++)
		{
			cameraActions[i].SetAcc(value);
		}
	}

	public void SetAnimInfo(AbsSoldierController.AnimInfo animInfo)
	{
		for (int i = 0; i < cameraActions.Count; i++)
		{
			if (cameraActions[i] != null)
			{
				cameraActions[i].SetAnimInfo(animInfo);
			}
		}
	}

	public void SetBlindageInfo(AbsBlindage.BlindageInfo blindageInfo)
	{
		SingletonScript<ShooterGameTricker>.Instance.idleRotationX = blindageInfo.idleEulerXRange;
		SingletonScript<ShooterGameTricker>.Instance.idleRotationY = blindageInfo.idleEulerYRange;
		SingletonScript<ShooterGameTricker>.Instance.aimRotationX = blindageInfo.aimEulerXRange;
		SingletonScript<ShooterGameTricker>.Instance.aimRotationY = blindageInfo.aimEulerYRange;
		SingletonScript<ShooterGameTricker>.Instance.sniperRotationX = blindageInfo.sniperEulerXRange;
		SingletonScript<ShooterGameTricker>.Instance.sniperRotationY = blindageInfo.sniperEulerYRange;
	}

	public void SetCurrentAction(AbsCameraAction cameraAction, params object[] messages)
	{
		// Returns without any calls when switching is disabled or the requested behaviour is
		// already current.
		if (!isEnabled || !(currentAction != cameraAction))
		{
			return;
		}
		if (currentAction != null)
		{
			currentAction.Exit(cameraAction, messages);
		}
		if (cameraAction != null)
		{
			// Enter receives the previous behaviour before currentAction is reassigned, so the new
			// behaviour can tell which one it replaced.
			cameraAction.Enter(currentAction, messages);
			currentAction = cameraAction;
		}
	}

	public void SetCurrentAction(System.Type actionType, params object[] messages)
	{
		SetCurrentAction(FindCameraAction(actionType), messages);
	}

	public void SetDistance(float distance)
	{
	}

	public void SetReferenceTrans(Transform referenceTrans)
	{
		for (int i = 0; i < cameraActions.Count; i++)
		{
			if (cameraActions[i] != null)
			{
				cameraActions[i].SetReferenceTrans(referenceTrans);
			}
		}
	}

	public void Shake(float value)
	{
		if (currentAction != null)
		{
			currentAction.Shake(value);
		}
	}
}
