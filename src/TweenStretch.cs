/*
 * Tweens the relativeSize of this object's UIStretch between from and to; without a UIStretch,
 * writes are skipped and reads return zero.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Stretch")]
public class TweenStretch : UITweener {
	public Vector2 from;
	public Vector2 to;
	private UIStretch stretch;
	
	void Awake() {
		stretch = GetComponent<UIStretch>();
	}
	
	protected override void OnUpdate(float factor, bool isFinished) {
		offset = from * (1 - factor) + to * factor;
	}
	
	public Vector2 offset {
		get {
			if(stretch != null) {
				return stretch.relativeSize;
			}
			return Vector2.zero;
		}
		set {
			if(stretch != null) {
				stretch.relativeSize = value;
			}
		}
	}
}
