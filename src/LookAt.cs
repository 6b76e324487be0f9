/*
 * Each LateUpdate, turns this object toward target, scaling each axis of the gap by targetScale,
 * then adds rotateOffset to its local angles.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
	public Vector3 target;

	public Transform selfTransform;
	public Vector3 targetScale = new Vector3(1,0,1);
	public Vector3 rotateOffset = Vector3.zero;
	
	void Awake(){
		selfTransform = transform;
	}
	
    public void LateUpdate()
    {
		Vector3 scaledTarget = target;
		// With the default y scale of 0, the target's height is replaced by this object's height,
		// so it turns only horizontally.
		scaledTarget.x = selfTransform.position.x + (target.x - selfTransform.position.x) * targetScale.x;
		scaledTarget.y = selfTransform.position.y + (target.y - selfTransform.position.y) * targetScale.y;
		scaledTarget.z = selfTransform.position.z + (target.z - selfTransform.position.z) * targetScale.z;
        selfTransform.LookAt(scaledTarget);
		selfTransform.localEulerAngles += rotateOffset;
    }
}
