/*
 * Each LateUpdate, places its object distance away from a lever transform, turned by clamped euler
 * angles, easing toward that point by t. The object aims at targetTransform, optionally offset by
 * two curves. Calc works on a helper transform, and LateUpdate copies the result. CalcEuler turns
 * a world point into signed angles for euler.
 */
using UnityEngine;

public class LeverLookAt : MonoBehaviour {
	public float distance = 2f;
	
	public Transform selfTransform;
	public Transform leverTransform;
	public Transform targetTransform;
	
	public float t = 0.1f;
	
	public Transform tempLeverTransform;
	public Vector3 euler;
	public Vector2 eulerXRange;
	public Vector2 eulerYRange;
	public Vector2 eulerZRange;
	
	public float accurate = 0.1f;
	public float accurateTimeScale = 1f;
	public bool withAccurate = false;
	public AnimationCurve accurateCurveX;
	public AnimationCurve accurateCurveY;
	
	private Vector3 tempPosition;
	private Transform tempTransform;
	
	void Awake(){
		Init();
	}
	
	public Transform Calc(){
		// Each axis is clamped into its range, using the range's x as the minimum and its y as the
		// maximum.
		euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
		euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
		euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
		
		// With euler zero, an unrotated lever and distance 2, this is (0,0,-2), two units behind
		// the lever; a t of 0.1 closes 10% of the remaining gap each frame.
		Vector3 leverVector = leverTransform.rotation * Quaternion.Euler(euler) * new Vector3(0, 0, -distance);
        if(distance >= 0f){
			tempTransform.position = Vector3.Lerp(selfTransform.position, leverTransform.position + leverVector, t);
        	tempTransform.LookAt(targetTransform.position + selfTransform.rotation * ( !withAccurate ? Vector3.zero : new Vector3(accurateCurveX.Evaluate(Time.time * accurateTimeScale),accurateCurveY.Evaluate(Time.time * accurateTimeScale),0) * accurate));
		}else if(distance < 0f){
			//calc targetTransform in parallel
			tempPosition = selfTransform.position;
			// A negative distance takes the facing from the point on the opposite side of the
			// lever. It then restores the saved position and moves toward leverVector, keeping
			// that facing.
			tempTransform.position = leverTransform.position + leverTransform.rotation * Quaternion.Euler(euler) * new Vector3(0, 0, distance);
            tempTransform.LookAt(targetTransform.position + tempTransform.rotation * (!withAccurate ? Vector3.zero : new Vector3(accurateCurveX.Evaluate(Time.time * accurateTimeScale), accurateCurveY.Evaluate(Time.time * accurateTimeScale), 0) * accurate));

			tempTransform.position = tempPosition;
			tempTransform.position = Vector3.Lerp(tempTransform.position, leverTransform.position + leverVector, t);
		}
		
        return tempTransform;
	}
	
	public Vector3 CalcEuler(Vector3 target){
		tempLeverTransform.LookAt(target);
		
		Vector3 temp = tempLeverTransform.localEulerAngles;
		
		// localEulerAngles run from 0 to 360. Values over 180 become negative, so 350 becomes -10
		// and can be compared with the signed ranges.
		temp.x = temp.x <= 180 ? temp.x : temp.x - 360f;
		temp.y = temp.y <= 180 ? temp.y : temp.y - 360f;
		temp.z = temp.z <= 180 ? temp.z : temp.z - 360f;
		
		return temp;
	}
	
	public void Init(){
		selfTransform = transform;
		
		if(tempLeverTransform == null)
			tempLeverTransform = new GameObject("tempLever").transform;
		
		tempLeverTransform.parent = leverTransform;
		tempLeverTransform.localPosition = Vector3.zero;
			
		if(tempTransform == null)
			tempTransform = new GameObject("tempTransform").transform;
		
		tempTransform.parent = selfTransform.parent;
	}

    public void LateUpdate()
    {
        Calc();
        selfTransform.position = tempTransform.position;
        selfTransform.rotation = tempTransform.rotation;
        Dev.DrawLine(selfTransform.position, leverTransform.position);
    }
}
