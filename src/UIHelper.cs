/*
 * Starts NGUI tweens with fresh settings: each Begin overload writes from, to, duration and style,
 * rewinds the tween, optionally queues a completion callback and then enables the tween, which is
 * what makes it play.
 */
using UnityEngine;
using System;

public class UIHelper
{
	#region "高级开始动画"

	public static void Begin(TweenAlpha tween, float from, float to, float duration, UITweener.Style style, Action onFinished)
	{
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.style = style;
		// Rewinding before enabling makes a reused tween play from the new from value instead of
		// resuming where it stopped.
		tween.ResetToBeginning();
		if (onFinished != null)
		{
			// Passing true adds the delegate as one-shot, so it fires on the next finish only and
			// later runs of the same tween do not call it again.
			EventDelegate.Add(tween.onFinished, () =>
			                  {
				onFinished();
			}, true);
		}
		tween.enabled = true;
	}

	public static void Begin(TweenAnchor tween, Vector2 from, Vector2 to, float duration, UITweener.Style style, Action onFinished)
	{
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.style = style;
		tween.ResetToBeginning();
		if (onFinished != null)
		{
			EventDelegate.Add(tween.onFinished, () =>
			                  {
				onFinished();
			}, true);
		}
		tween.enabled = true;
	}

	public static void Begin(TweenScale tween, Vector3 from, Vector3 to, float duration, UITweener.Style style, Action onFinished = null)
	{
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.style = style;
		tween.ResetToBeginning();
		if (onFinished != null)
		{
			EventDelegate.Add(tween.onFinished, () =>
			                  {
				onFinished();
			}, true);
		}
		tween.enabled = true;
	}

	public static void Begin(TweenPosition tween, Vector3 from, Vector3 to, float duration, UITweener.Style style = UITweener.Style.Once, Action onFinished = null)
	{
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.style = style;
		tween.ResetToBeginning();
		if (onFinished != null)
		{
			EventDelegate.Add(tween.onFinished, () =>
			                  {
				onFinished();
			}, true);
		}
		tween.enabled = true;
	}

	#endregion

}
