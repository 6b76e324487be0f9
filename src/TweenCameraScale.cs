/*
 * Tweens the reciprocal of the orthographic size, so offset acts as a zoom factor: offset 2 means
 * size 0.5.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Camera Scale")]
[RequireComponent(typeof(Camera))]
public class TweenCameraScale : UITweener {
	public Camera mCamera;
	public float from;
	public float to;

	void Awake() {
		mCamera = GetComponent<Camera>();
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		offset = from * (1 - factor) + to * factor;
	}

	public float offset {
		get {
			if(mCamera != null && mCamera.orthographicSize > 0) {
				return 1 / mCamera.orthographicSize;
			}
			return 0;
		}
		set {
			if(mCamera != null) {
				// Zero or negative values set size 0 instead of dividing. Interpolation is linear
				// in zoom, so going from 1 to 2 at the midpoint gives 1.5, a size of about 0.667.
				if(value > 0) {
					mCamera.orthographicSize = 1 / value;
				} else {
					mCamera.orthographicSize = 0;
				}
			}
		}
	}
}
