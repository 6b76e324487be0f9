/*
 * Every LateUpdate, eases this object's rotation and position toward targetTransform's pose plus
 * offsets.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
	public Transform selfTransform;
	public Transform targetTransform;

	public Vector3 positionOffset;
	public Vector3 rotationOffset;

	public float t = 0.1f;

	 
	void Awake () {
		Init();
	}

	void Init () {
		selfTransform = transform;
	}

	void LateUpdate () {
		selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, targetTransform.rotation*
			Quaternion.Euler(rotationOffset), t);
		// The offset is rotated by the target, so it turns with it; with t=0.1 a tenth of the gap
		// closes each frame.
		selfTransform.position = Vector3.Lerp(selfTransform.position, targetTransform.rotation*positionOffset+
			targetTransform.position, t);
	}
}
