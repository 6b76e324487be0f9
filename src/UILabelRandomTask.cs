/*
 * Coroutine task that counts a label from one number to another over a set time, then shows a
 * final string and calls onFinish.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Tasks;
using static Dev;
using System;

public class UILabelRandomTask : AbsCoroutineTask
{
	public float time;
	public UILabel uiLabel;
	public int from;
	public int to;
	public string finalStr;
	public string format;
	public Action onFinish;
	public UILabelRandomTask(UILabel uiLabel, int from, int to, string finalStr, string format, float time, Action onFinish)
	{
		this.uiLabel = uiLabel;
		this.from = from;
		this.to = to;
		this.finalStr = finalStr;
		this.format = format;
		this.time = time;
		this.onFinish = onFinish;
	}

	public override IEnumerator OnProccess()
	{
		if (uiLabel == null)
		{
			// A missing label ends the task without calling onFinish.
			yield break;
		}
		uiLabel.text = from.ToString();
		float initTime = Time.realtimeSinceStartup;
		float currentTime = 0;
		
		while (currentTime < time)
		{
			// Uses real time, e.g. from 0, to 100, time 2 shows 25 after 0.5 seconds; each frame
			// shows the time measured on the previous frame, and a time of 0 or less skips
			// straight to finalStr.
			uiLabel.text = string.Format(format, (int)Mathf.Lerp(from, to, currentTime / time));
			currentTime = Time.realtimeSinceStartup - initTime;
			yield return null;
		}

		uiLabel.text = finalStr;
		if (onFinish != null) {
			onFinish();
		}
	}
}
