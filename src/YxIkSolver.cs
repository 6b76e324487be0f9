/*
 * Aims a bone at a target and clamps its local rotation when the manager calls OnSolve each frame.
 * Awake registers first because registering sets ikManager, which a generated target (disabled and
 * parented to the manager) needs. OnSolve acts only while the target is enabled and then solves
 * solverParent, so chains run from child to root.
 */
using UnityEngine;

using Jalrinor.Cs;

public class YxIkSolver : MonoBehaviour {

	public int solveOrder;
	public YxIkManager ikManager;
	public YxIkSolver solverParent;
	public YxIkSolverTarget solverTarget;

	/// <summary>
	/// Per-axis limits in degrees, with x as the minimum and y as the maximum, compared after
	/// folding into -180 to 180. Left at (0,0), a limit pins that axis to 0.
	/// </summary>
	public Vector2 xLimit;
	public Vector2 yLimit;
	public Vector2 zLimit;

	private Transform selfTransform;
	private Transform targetTransform;

	private Vector3 tempLocalEuler;

	void Awake () {
		SingletonScript<YxIkManager>.Instance.Register (this);

		if (solverTarget == null) {
			solverTarget = new GameObject (name + " Target").AddComponent<YxIkSolverTarget> ();
			solverTarget.transform.parent = ikManager.transform;
			solverTarget.transform.localPosition = Vector3.zero;
			solverTarget.transform.localEulerAngles = Vector3.zero;
			solverTarget.enabled = false;
		}
		selfTransform = transform;
		targetTransform = solverTarget.transform;
	}

	void BoneLookAt (Transform tf, Vector3 worldPosition, Vector3 up) {
		tf.rotation.SetLookRotation (worldPosition);
		Vector3 toLook = tf.position - worldPosition;
		// The final LookAt points forward along a direction perpendicular to both the line to the
		// target and up.
		Vector3 toRight = Vector3.Cross (toLook, up);
		tf.LookAt (tf.position + toRight);
	}

	private Vector3 CalcEuler (Vector3 euler) {
		// 360 is subtracted, so 270 becomes -90; limits are compared in that
		// folded range.
		if (euler.x >= 180f) {
			euler.x -= 360f;
		}
		if (euler.y >= 180f) {
			euler.y -= 360f;
		}
		if (euler.z >= 180f) {
			euler.z -= 360f;
		}
		euler.x = Mathf.Max (euler.x, xLimit.x);
		euler.x = Mathf.Min (euler.x, xLimit.y);
		euler.y = Mathf.Max (euler.y, yLimit.x);
		euler.y = Mathf.Min (euler.y, yLimit.y);
		euler.z = Mathf.Max (euler.z, zLimit.x);
		euler.z = Mathf.Min (euler.z, zLimit.y);

		return euler;
	}

	public virtual void OnSolve (YxIkSolver solverChild) {
		if (solverTarget.enabled) {
			BoneLookAt (selfTransform, targetTransform.position, selfTransform.up);
			tempLocalEuler = selfTransform.localEulerAngles;
			tempLocalEuler = CalcEuler (tempLocalEuler);
			selfTransform.localEulerAngles = tempLocalEuler;
			if (solverParent != null) {
				solverParent.OnSolve (this);
			}
		}
	}

}
