/*
 * Plays a timed intro in which a carrier and the camera fly from start to end transforms on their
 * own schedules within totalTime. Both snap to their start poses first. The carrier then moves
 * linearly between carrierFromTime and carrierToTime, and the camera follows cameraCurve between
 * its own two times.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;

public class CarrierIn : SingletonScript<CarrierIn>
{
	public Transform carrierTrans;

	public Transform carrierFromTrans;

	public Transform carrierToTrans;

	public float carrierFromTime;

	public float carrierToTime;

	public Transform cameraTrans;

	public Transform cameraFromTrans;

	public Transform cameraToTrans;

	public float cameraFromTime;

	public float cameraToTime;

	public AnimationCurve cameraCurve;

	public float totalTime = 10f;

	public void StartCarrierIn()
	{
		StartCoroutine(StartCarrierInC());
	}

	private IEnumerator StartCarrierInC()
	{
		float currentTime = 0f;
		float realTime = Time.realtimeSinceStartup;
		float carrierTime = carrierToTime - carrierFromTime;
		float cameraTime = cameraToTime - cameraFromTime;
		carrierTrans.position = carrierFromTrans.position;
		carrierTrans.rotation = carrierFromTrans.rotation;
		cameraTrans.position = cameraFromTrans.position;
		cameraTrans.rotation = cameraFromTrans.rotation;
		while (currentTime <= totalTime)
		{
			if (currentTime > carrierFromTime && carrierTrans != null)
			{
				float currentCarrierTime = currentTime - carrierFromTime;
				// The fraction is the time since the segment start divided by the segment length:
				// with from 2 and to 6, at time 4 it is 0.5. Lerp clamps above 1, so the carrier
				// rests at its end pose after carrierToTime.
				carrierTrans.position = Vector3.Lerp(carrierFromTrans.position, carrierToTrans.position, currentCarrierTime / carrierTime);
				carrierTrans.eulerAngles = Vector3.Lerp(carrierFromTrans.eulerAngles, carrierToTrans.eulerAngles, currentCarrierTime / carrierTime);
			}
			if (currentTime > cameraFromTime && cameraTrans != null)
			{
				float currentCameraTime = currentTime - cameraFromTime;
				cameraTrans.position = Vector3.Lerp(cameraFromTrans.position, cameraToTrans.position, cameraCurve.Evaluate(currentCameraTime / cameraTime));
				cameraTrans.eulerAngles = Vector3.Lerp(cameraFromTrans.eulerAngles, cameraToTrans.eulerAngles, cameraCurve.Evaluate(currentCameraTime / cameraTime));
			}
			currentTime += Time.deltaTime;
			yield return null;
		}
	}
}
