/*
 * Spins a wheel transform so it lands on one of its sectors. Each sector is a SlyderItem: its
 * display weight sets its share of the circle, and its random weight sets how likely a click is to
 * pick it. Start builds eight equal sectors and hooks up clicks. Random picks a sector by random
 * weight and Goto takes a given index; both turn the sector's centre into an angle and pass it to
 * Rotate. Rotate's coroutine then accelerates, cruises and decelerates. isSpinning stays set for
 * the whole spin and is cleared at its end or when the component is disabled.
 */
using System;
using System.Collections;
using UnityEngine;

public class UISlyder : MonoBehaviour
{
	public UnityEngine.Transform theTransform;

	private System.Collections.Generic.List<UISlyder.SlyderItem> slyderItems;

	/// <summary>
	/// RotateC reads these fields for its speed profile: the cruise speed in degrees per second,
	/// then the acceleration and deceleration in degrees per second squared.
	/// </summary>
	public float targetVelocity = 400f;

	public float acc = 200f;

	public float dec = 10f;

	/// <summary>
	/// 4320° is twelve full turns, and the chosen sector's angle is subtracted from it.
	/// </summary>
	public float targetAngles = 4320f;

	private bool isSpinning;

	public class SlyderItem
	{
		public int displayWeight;

		public int randomWeight;

		public SlyderItem(int displayWeight, int randomWeight)
		{
			this.displayWeight = displayWeight;
			this.randomWeight = randomWeight;
		}
	}

	/// <summary>
	/// Adds acceleration × deltaTime and caps the result once its distance from initVelocity
	/// exceeds the target's. For example, with target 400, current 390, acceleration 200 and
	/// deltaTime 0.1, the new value 410 is returned as 400.
	/// </summary>
	private float CalcAcc(float currentVelocity, float initVelocity, float targetVelocity, float acceleration, float deltaTime)
	{
		float newVelocity = currentVelocity + acceleration * deltaTime;
		float velocityChange = newVelocity - initVelocity;
		float targetChange = targetVelocity - initVelocity;
		if (Mathf.Abs(velocityChange) > Mathf.Abs(targetChange))
		{
			return targetVelocity;
		}
		return initVelocity + velocityChange;
	}

	public void Goto(int index, Action onFinish)
	{
		int totalDisplayWeight = 0;
		for (int i = 0; i < this.slyderItems.Count; i++)
		{
			UISlyder.SlyderItem slyderItem = this.slyderItems[i];
			totalDisplayWeight += slyderItem.displayWeight;
		}
		float displayOffset = 0f;
		for (int j = 0; j < this.slyderItems.Count; j++)
		{
			UISlyder.SlyderItem slyderItem = this.slyderItems[j];
			displayOffset += (float)slyderItem.displayWeight;
			if (j == index)
			{
				// Steps back half a sector to reach its centre. The integer half rounds down, so a
				// weight of 3 steps back 1.
				displayOffset -= (float)(slyderItem.displayWeight / 2);
				break;
			}
		}
		// With eight weight-2 sectors, index 3 gives an offset of 7 of 16, or 157.5°, so the wheel
		// is asked to turn 4162.5°. An index outside the list leaves the offset at the full total,
		// which subtracts 360°.
		this.Rotate(this.theTransform, this.targetVelocity, this.acc, this.dec, this.targetAngles - displayOffset * 360f / (float)totalDisplayWeight, true, onFinish);
	}

	private void OnDisable()
	{
		this.isSpinning = false;
	}

	private void OnClick(GameObject go)
	{
		// Only clicks check isSpinning. Goto and Random, called directly, start a spin regardless.
		if (this.isSpinning)
		{
			return;
		}
		this.Random();
	}

	public void Random()
	{
		int totalDisplayWeight = 0;
		int totalRandomWeight = 0;
		for (int i = 0; i < this.slyderItems.Count; i++)
		{
			UISlyder.SlyderItem slyderItem = this.slyderItems[i];
			totalDisplayWeight += slyderItem.displayWeight;
			totalRandomWeight += slyderItem.randomWeight;
		}
		// The integer Range excludes its upper bound, so pickedWeight runs from 0 to total − 1 and
		// each sector is hit with probability randomWeight / total.
		int pickedWeight = UnityEngine.Random.Range(0, totalRandomWeight);
		int displayOffset = 0;
		int randomWeightSum = 0;
		for (int j = 0; j < this.slyderItems.Count; j++)
		{
			UISlyder.SlyderItem slyderItem = this.slyderItems[j];
			displayOffset += slyderItem.displayWeight;
			randomWeightSum += slyderItem.randomWeight;
			// The first sector whose running random weight exceeds the pick wins. A pick of 5 with
			// weights of 2 stops at the third sector (sum 6); the offset is then 6 − 1 = 5, so the
			// wheel turns 4320 − 112.5 = 4207.5°.
			if (randomWeightSum > pickedWeight)
			{
				displayOffset -= slyderItem.displayWeight / 2;
				break;
			}
		}
		this.Rotate(this.theTransform, this.targetVelocity, this.acc, this.dec, this.targetAngles - (float)displayOffset * 360f / (float)totalDisplayWeight, true, null);
	}

	public void Rotate(UnityEngine.Transform trans, float targetVelocity, float acc, float dec, float targetAngles, bool isClockwise, Action onFinish)
	{
		base.StartCoroutine(this.RotateC(trans, targetVelocity, acc, dec, targetAngles, isClockwise, onFinish));
	}

	private IEnumerator RotateC(UnityEngine.Transform trans, float targetVelocity, float acc, float dec, float targetAngles, bool isClockwise, Action onFinish)
	{
		this.isSpinning = true;
		// Adding the current z makes the end angle independent of the start. A clockwise turn
		// subtracts this sum, so ideally z ends at −targetAngles modulo 360, whatever z was at the
		// start.
		targetAngles += trans.localEulerAngles.z;
		// The square root gives the speed at which accelerating and then decelerating alone cover
		// the whole distance. For example, 4207.5° with rates 200 and 10 gives about 283 °/s,
		// under the 400 cap, so the cruise time is 0.
		float peakVelocity = Mathf.Min(this.targetVelocity, Mathf.Sqrt(2f * targetAngles * this.acc * this.dec / (this.acc + this.dec)));
		float accTime = peakVelocity / this.acc;
		float decTime = peakVelocity / this.dec;
		float accAngles = 0.5f * this.acc * Mathf.Pow(accTime, 2f);
		float decAngles = 0.5f * this.dec * Mathf.Pow(decTime, 2f);
		// With the defaults, acceleration takes 2 s and 400°, deceleration 40 s and 8000°; below
		// 8400° the peak speed is lowered so cruising time does not go negative.
		float constTime = (targetAngles - accAngles - decAngles) / peakVelocity;
		float currentVelocity = 0f;
		float currentTime = 0f;
		float totalTime = accTime + constTime + decTime;
		float totalAngles = 0f;
		float accAndConstTime = accTime + constTime;
		// Per-frame steps only approximate the planned curve, so the angle actually covered can
		// differ slightly from targetAngles.
		while (currentTime <= totalTime)
		{
			float deltaTime = Time.deltaTime;
			if (currentTime <= accTime)
			{
				// Between accTime and accAndConstTime neither branch runs, so the speed holds at
				// its peak.
				currentVelocity = this.CalcAcc(currentVelocity, 0f, peakVelocity, this.acc, deltaTime);
			}
			else if (currentTime >= accAndConstTime)
			{
				currentVelocity = this.CalcAcc(currentVelocity, 0f, peakVelocity, -this.dec, deltaTime);
			}
			float angles = currentVelocity * deltaTime;
			totalAngles += Mathf.Abs(angles);
			Vector3 tempLocalEulerAngles = trans.localEulerAngles;
			if (isClockwise)
			{
				tempLocalEulerAngles.z -= angles;
			}
			else
			{
				tempLocalEulerAngles.z += angles;
			}
			trans.localEulerAngles = tempLocalEulerAngles;
			currentTime += deltaTime;
			yield return null;
		}
		// The flag is cleared before onFinish runs, so the callback can start a new spin.
		this.isSpinning = false;
		if (onFinish != null)
		{
			onFinish();
		}
		yield return null;
		yield break;
	}

	private void Start()
	{
		if (this.theTransform == null)
		{
			this.theTransform = base.transform;
		}
		// These are eight sectors of equal display and random weight: each covers 45° and is
		// picked one time in eight.
		this.slyderItems = new System.Collections.Generic.List<UISlyder.SlyderItem>();
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		this.slyderItems.Add(new UISlyder.SlyderItem(2, 2));
		UIEventListener listener = UIEventListener.Get(base.gameObject);
		listener.onClick += new UIEventListener.VoidDelegate(this.OnClick);
	}
}
