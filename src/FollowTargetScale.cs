/*
 * Eases this object toward a point offset in targetTransform's local frame, moving only the axes
 * whose positionOffsetScale component is at least 0.99.
 */
using UnityEngine;

public class FollowTargetScale : MonoBehaviour
{
	public Transform selfTransform;
	public Transform targetTransform;
	
	public Vector3 positionOffset;
	public Vector3 positionOffsetScale =Vector3.one;
	
	public float t = 1f;
	
	
	void Awake () {
		Init();
	}
	
	void Init () {
		selfTransform = transform;
	}
	
	void LateUpdate () {
		Vector3 p = targetTransform.rotation*positionOffset+ targetTransform.position;
		// An axis that fails its check keeps its current value, so a scale of 0 freezes that axis;
		// with the default t=1, enabled axes snap.
		Vector3 np = selfTransform.position;
		if(positionOffsetScale.x>=0.99f){
			np.x = Mathf.Lerp(selfTransform.position.x,p.x,t);
		}
		
		if(positionOffsetScale.y>=0.99f){
			np.y = Mathf.Lerp(selfTransform.position.y,p.y,t);
		}
		
		if(positionOffsetScale.z>=0.99f){
			np.z = Mathf.Lerp(selfTransform.position.z,p.z,t);
		}
		selfTransform.position = np;
	}
}
