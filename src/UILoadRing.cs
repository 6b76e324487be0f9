/*
 * Turns the object in fixed steps while it is active: 360/12 gives 30 degrees every 0.3 seconds,
 * one full turn per 3.6 seconds, and the rotation restarts on each enable.
 */
using UnityEngine;
using System.Collections;

public class UILoadRing : MonoBehaviour
{
	public Transform selfTransform;
	private int stepCount = 12;
	private float stepTime = 0.3f;

	void Awake()
	{
		selfTransform = transform;
	}

	void OnEnable()
	{
		StartCoroutine(RotateC());
	}

	IEnumerator RotateC()
	{
		float euler = 360f / stepCount;
		while (gameObject.active)
		{
			Vector3 euler1 = selfTransform.localEulerAngles;
			euler1.z -= euler;
			selfTransform.localEulerAngles = euler1;
			yield return new WaitForSeconds(stepTime);
		}
	}
}
