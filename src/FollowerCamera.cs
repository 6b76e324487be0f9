/*
 * Each frame the camera takes the target's rotation plus an offset rotation, then sits at an
 * offset rotated the same way, so it trails the target's facing. Start links the camera to the
 * target's FollowerCameraTarget.
 */
using UnityEngine;
using Jalrinor.Components;

public class FollowerCamera : MonoBehaviour {
	public GameObject target;
    public Vector3 targetPositionOffset;
    public Vector3 targetRotationOffset;

    public void InitTarget()
    {
        if(target != null) {
		    target.Get<FollowerCameraTarget>().followerCamera = this;
        }
    }

    void Start()
    {
        InitTarget();
	}

	void Update () {
	    if(target != null) {
		    transform.rotation = target.transform.rotation * Quaternion.Euler(targetRotationOffset);
		    transform.position = transform.rotation * targetPositionOffset + target.transform.position;
        }
	}
}
