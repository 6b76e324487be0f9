/*
 * Cross-fades two sprite groups by tweening offset from from to to, setting each alpha1 sprite to
 * that alpha and each alpha2 sprite to one minus it.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Tween/Tween Alphas")]
public class TweenAlphas : UITweener {
	public List<UISprite> alpha1;
	public List<UISprite> alpha2;
	public float to;
	public float alpha;
	public float from = 1f;
	public float dur = 0.9f;

	public float offset {
		get {
			return alpha;
		}
		set {
			alpha = value;
			for(int i=0;i<alpha1.Count;i++)
			{
				alpha1[i].alpha = alpha;
			}

			for(int i=0;i<alpha2.Count;i++)
			{
				alpha2[i].alpha = 1 - alpha;
			}
		}
	}

	void Awake ()
	{
		// Forces ping-pong and takes the duration from dur; with from 1 and to 0, the two groups
		// swap visibility back and forth every 0.9 seconds.
		style = UITweener.Style.PingPong;
		duration = dur;
	}
	
	protected override void OnUpdate (float factor, bool isFinished)
	{
		offset = from*(1f - factor)+to*factor;
	}
}
