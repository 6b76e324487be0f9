/*
 * Tweens a BlurEffect's iterations and blur spread between their from and to values, and disables
 * the effect when the tween finishes.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Blur Effect")]
public class TweenBlurEffect : UITweener {
	public int fromIterations;
	public int toIterations;
	public float fromBlurSpread;
	public float toBlurSpread;
	private BlurEffect blurEffect;

	void Awake() {
		blurEffect = GetComponent<BlurEffect>();
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		// The final step still writes the end values after disabling, so the effect holds them if
		// it is enabled again.
		if(isFinished && blurEffect != null) {
			blurEffect.enabled = false;
		}
		// The int cast truncates: going from 0 to 3 at factor 0.5 gives 1.5, which becomes 1
		// iteration.
		iterations = (int)(fromIterations * (1 - factor) + toIterations * factor);
		blurSpread = fromBlurSpread * (1 - factor) + toBlurSpread * factor;
	}

	public float blurSpread {
		set {
			if(blurEffect != null) {
				blurEffect.blurSpread = value;
			}
		}
	}

	public int iterations {
		set {
			if(blurEffect != null) {
				blurEffect.iterations = value;
			}
		}
	}
}
