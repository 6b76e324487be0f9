/*
 * Tweens the UIAnchor's relative offset linearly between from and to; with no UIAnchor, setting
 * does nothing and reading returns zero.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Anchor")]
public class TweenAnchor : UITweener {
	public Vector2 from;
	public Vector2 to;
	private UIAnchor anchor;

	void Awake() {
		anchor = GetComponent<UIAnchor>();
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		// At factor 0.5, going from (0, 0) to (1, 0.5) gives (0.5, 0.25).
		offset = from * (1 - factor) + to * factor;
	}

	public Vector2 offset {
		get {
			if(anchor != null) {
				return anchor.relativeOffset;
			}
			return Vector2.zero;
		}
		set {
			if(anchor != null) {
				anchor.relativeOffset = value;
			}
		}
	}
}
