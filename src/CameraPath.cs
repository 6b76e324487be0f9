/*
 * Builds a smooth camera path through an ordered list of look nodes and samples it by a 0-to-1
 * position. InitSpline snapshots each node's world position, euler angles and look constraints,
 * gives each node a time equal to its share of the total chord length, and builds nine animation
 * curves keyed on those times. Evaluate then reads position, pitch, yaw and look limits from the
 * curves, so InitSpline must run first and must run again after nodes move. In the editor the node
 * chain is drawn as magenta lines.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CameraPath : MonoBehaviour
{
	/// <summary>
	/// The member order matches the curve indices 0 to 8 that Evaluate reads from mCurves.
	/// </summary>
	private enum CurveType
	{
		X, 
		Y, 
		Z, 
		EulerX, 
		EulerY, 
		LookLeft, 
		LookRight, 
		LookUp, 
		LookDown, 
		Count
	}

	private class Node
	{
		public LookNode lookNode;

		public float time;

		public Vector3 position;

		public Vector3 eulers;

		public LookNode.LookConstraints lookConstraints;
	}

	public float PathLength { get; private set; }

	[SerializeField]
	private List<LookNode> mNodes = new List<LookNode>();

	private AnimationCurve[] mCurves;

	private Node[] mSplineNode;

	public List<LookNode> Nodes
	{
		get
		{
			return mNodes;
		}
	}

	private void DrawGizmo(Color c, float alpha)
	{
		c.a = alpha;
		Gizmos.matrix = Matrix4x4.identity;
		Gizmos.color = c;
		// Consecutive pairs are joined and any pair with a missing node is skipped, so a null
		// entry breaks the line instead of throwing.
		for (int i = 0; i < mNodes.Count - 1; i++)
		{
			if (mNodes[i] != null && mNodes[i + 1] != null)
			{
				Gizmos.DrawLine(mNodes[i].transform.position, mNodes[i + 1].transform.position);
			}
		}
	}

	public void Evaluate(float unitPositon, ref Vector3 position, ref Quaternion rotation)
	{
		// The second easing argument depends on the path length: for a path 10 long, inverseLength is 0.1
		// and the argument is 0.8.
		float inverseLength = 1f / PathLength;
		float easedPosition = MathUtils.EaseBetween(unitPositon, 1f - inverseLength * 2f);
		position.x = mCurves[0].Evaluate(easedPosition);
		position.y = mCurves[1].Evaluate(easedPosition);
		position.z = mCurves[2].Evaluate(easedPosition);
		Vector3 eulers = Vector3.zero;
		eulers.x = mCurves[3].Evaluate(easedPosition);
		eulers.y = mCurves[4].Evaluate(easedPosition);
		// Only pitch and yaw come from the path, so roll is always zero.
		rotation = Quaternion.Euler(eulers);
	}

	public void Evaluate(float unitPositon, ref Vector3 position, ref Quaternion rotation, ref LookNode.LookConstraints lookConstraints)
	{
		float inverseLength = 1f / PathLength;
		float easedPosition = MathUtils.EaseBetween(unitPositon, 1f - inverseLength * 2f);
		position.x = mCurves[0].Evaluate(easedPosition);
		position.y = mCurves[1].Evaluate(easedPosition);
		position.z = mCurves[2].Evaluate(easedPosition);
		Vector3 eulers = Vector3.zero;
		eulers.x = mCurves[3].Evaluate(easedPosition);
		eulers.y = mCurves[4].Evaluate(easedPosition);
		rotation = Quaternion.Euler(eulers);
		lookConstraints.LeftAngle = mCurves[5].Evaluate(easedPosition);
		lookConstraints.RightAngle = mCurves[6].Evaluate(easedPosition);
		lookConstraints.UpAngle = mCurves[7].Evaluate(easedPosition);
		lookConstraints.DownAngle = mCurves[8].Evaluate(easedPosition);
	}

	public void InitSpline()
	{
		mSplineNode = new Node[mNodes.Count];
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			Node node = new Node();
			node.lookNode = mNodes[i];
			node.position = mNodes[i].transform.position;
			node.eulers = mNodes[i].transform.eulerAngles;
			node.lookConstraints = mNodes[i].lookConstraints;
			mSplineNode[i] = node;
		}
		// Times are cumulative distances that are then normalised: nodes 3 and 4 units apart get
		// times 0, 3/7 and 1, and PathLength is 7. The first node keeps the default time of zero.
		float totalLength = 0f;
		for (int j = 1; j < mSplineNode.Length; j++)
		{
			Vector3 segment = mSplineNode[j].position - mSplineNode[j - 1].position;
			float magnitude = segment.magnitude;
			totalLength += magnitude;
			mSplineNode[j].time = totalLength;
		}
		for (int k = 1; k < mSplineNode.Length; k++)
		{
			Node splineNode = mSplineNode[k];
			splineNode.time /= totalLength;
		}
		PathLength = totalLength;
		mCurves = null;
		mCurves = new AnimationCurve[9];
		float[] values = new float[mSplineNode.Length];
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].position.x;
		}
		SetCurveKeys(values, CurveType.X);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].position.y;
		}
		SetCurveKeys(values, CurveType.Y);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].position.z;
		}
		SetCurveKeys(values, CurveType.Z);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].eulers.x;
		}
		SetCurveKeys(values, CurveType.EulerX);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].eulers.y;
		}
		SetCurveKeys(values, CurveType.EulerY);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].lookConstraints.LeftAngle;
		}
		SetCurveKeys(values, CurveType.LookLeft);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].lookConstraints.RightAngle;
		}
		SetCurveKeys(values, CurveType.LookRight);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].lookConstraints.UpAngle;
		}
		SetCurveKeys(values, CurveType.LookUp);
		for (int i = 0; i < mSplineNode.Length; i++)
		{
			values[i] = mSplineNode[i].lookConstraints.DownAngle;
		}
		SetCurveKeys(values, CurveType.LookDown);
	}

	private void OnDrawGizmos()
	{
		DrawGizmo(Color.magenta, 0.5f);
	}

	private void OnDrawGizmosSelected()
	{
		DrawGizmo(Color.magenta, 1f);
	}

	private void SetCurveKeys(float[] values, CurveType whichCurve)
	{
		AnimationCurve animationCurve = new AnimationCurve();
		for (int i = 0; i < values.Length; i++)
		{
			// Every curve is keyed on the same node times, so all nine stay in step.
			animationCurve.AddKey(mSplineNode[i].time, values[i]);
		}
		// Tangents are smoothed only after all keys exist, because each smoothed tangent uses the
		// neighbouring keys.
		for (int keyIndex = 0; keyIndex < values.Length; keyIndex++)
		{
			animationCurve.SmoothTangents(keyIndex, 0f);
		}
		mCurves[(int)whichCurve] = animationCurve;
	}
}
