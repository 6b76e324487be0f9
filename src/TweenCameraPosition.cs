/*
 * Moves the camera in its plane, with offsets measured in BoxCollider sizes and mirrored; an
 * offset of (0.5, 0) places the camera at minus half the collider width on x.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Camera Position")]
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(Camera))]
public class TweenCameraPosition : UITweener {
	public Camera mCamera;
	public BoxCollider mBoxCollider;
	public Vector3 from;
	public Vector3 to;

	void Awake() {
		mCamera = GetComponent<Camera>();
		mBoxCollider = GetComponent<BoxCollider>();
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		offset = from * (1 - factor) + to * factor;
	}

	public Vector3 offset {
		get {
			if(mCamera != null) {
				// Reverses the setter for x and y, but reports z as the camera's raw local z.
				return new Vector3(-mCamera.transform.localPosition.x / mBoxCollider.size.x, -mCamera.transform.localPosition.y / mBoxCollider.size.y, mCamera.transform.localPosition.z);
			}
			return Vector3.zero;
		}
		set {
			if(mCamera != null) {
				// z is kept as it is, so the z of from and to has no effect.
				mCamera.transform.localPosition = new Vector3(-value.x * mBoxCollider.size.x, -value.y * mBoxCollider.size.y, mCamera.transform.localPosition.z);
			}
		}
	}
}
