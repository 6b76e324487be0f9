/*
 * Each frame, turns this object to look at a fixed world point, using the main camera's back
 * direction as up.
 */
using UnityEngine;

public class Up2Camera : MonoBehaviour
{
	public Transform selfTransform;

	public Vector3 target;

	public virtual void Start()
	{
		this.selfTransform = base.transform;
	}

	public virtual void Update()
	{
		this.selfTransform.LookAt(this.target, UnityEngine.Camera.mainCamera.transform.rotation * Vector3.back);
	}
}
