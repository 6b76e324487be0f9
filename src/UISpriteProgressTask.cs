/*
 * Animates a sprite's fill amount from one value to another over a set time while the fx_xp sound
 * plays. It then stops the sound and calls onFinish, which runs even when no sprite was given.
 */
using System;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Tasks;

public class UISpriteProgressTask : AbsCoroutineTask
{
	public float time;

	public UISprite us;

	public float from;

	public float to;

	public Action onFinish;

	public UISpriteProgressTask(UISprite us, float from, float to, float time, Action onFinish)
	{
		this.us = us;
		this.from = from;
		this.to = to;
		this.time = time;
		this.onFinish = onFinish;
	}

	public override IEnumerator OnProccess()
	{
		SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_xp", false);
		if (this.us != null)
		{
			this.us.fillAmount = this.from;
			// Real time since startup ignores the time scale, so the bar still fills at a time
			// scale of 0. For example, filling from 0.2 to 0.8 over 2 s reads 0.5 after 1 s.
			float initTime = UnityEngine.Time.realtimeSinceStartup;
			float currentTime = 0f;
			while (currentTime < this.time)
			{
				this.us.fillAmount = UnityEngine.Mathf.Lerp(this.from, this.to, currentTime / this.time);
				currentTime = UnityEngine.Time.realtimeSinceStartup - initTime;
				yield return null;
			}
			// The fill ends exactly on to, because the last loop pass used a fraction below 1. A
			// time of 0 or less skips the loop entirely.
			this.us.fillAmount = this.to;
		}
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_xp");
		if (this.onFinish != null)
		{
			this.onFinish();
		}
		yield break;
	}
}
