/*
 * Drives its own transform along a camera path for testing: Start builds the path's spline, and
 * each frame the transform takes the position and rotation sampled at mPathT.
 */
using UnityEngine;

public class CameraPathTest : MonoBehaviour
{
	public CameraPath cameraPath;

	private float mPathT;

	private LookNode.LookConstraints lookConstraints = new LookNode.LookConstraints();

	private Vector3 mPathPosition = Vector3.zero;

	private Quaternion mPathRotation = Quaternion.identity;

	private void Start()
	{
		// The pose is seeded from the current transform before sampling overwrites it.
		mPathPosition = base.transform.position;
		mPathRotation = base.transform.rotation;
		cameraPath.InitSpline();
	}

	private void Update()
	{
		cameraPath.Evaluate(mPathT, ref mPathPosition, ref mPathRotation, ref lookConstraints);
		Vector3 zero = Vector3.zero;
		Quaternion identity = Quaternion.identity;
		Vector3 eulerAngles = mPathRotation.eulerAngles;
		Vector3 vector = mPathPosition;
		identity = Quaternion.Euler(eulerAngles);
		base.transform.position = vector;
		base.transform.rotation = identity;
	}
}
