/*
 * Tweens the fill amount of this object's UISprite linearly from from to to; without a UISprite it
 * does nothing.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Progress")]
public class TweenProgress : UITweener {
	public float from;
	public float to;
	private UISprite sprite;

	void Awake() {
		sprite = GetComponent<UISprite>();
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		offset = from * (1 - factor) + to * factor;
	}

	public float offset {
		get {
			if(sprite != null) {
				return sprite.fillAmount;
			}
			return 0;
		}
		set {
			if(sprite != null) {
				sprite.fillAmount = value;
			}
		}
	}
}
