/*
 * Swaps target's sprite from from to to at the tween's midpoint, and always shows to once the
 * tween finishes.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Sprite")]
public class TweenSprite : UITweener{
	public UISprite target;
	public string from;
	public string to;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if(isFinished) {
			target.spriteName = to;
		} else {
			if(factor < 0.5) {
				target.spriteName = from;
			} else {
				target.spriteName = to;
			}
		}
	}
}
