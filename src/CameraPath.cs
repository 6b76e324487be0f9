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
		// The second easing argument depends on the path length: for a path 10 long, num is 0.1
		// and the argument is 0.8.
		float num = 1f / PathLength;
		float unitPositon2 = MathUtils.EaseBetween(unitPositon, 1f - num * 2f);
		position.x = mCurves[0].Evaluate(unitPositon2);
		position.y = mCurves[1].Evaluate(unitPositon2);
		position.z = mCurves[2].Evaluate(unitPositon2);
		Vector3 zero = Vector3.zero;
		zero.x = mCurves[3].Evaluate(unitPositon2);
		zero.y = mCurves[4].Evaluate(unitPositon2);
		// Only pitch and yaw come from the path, so roll is always zero.
		rotation = Quaternion.Euler(zero);
	}

	public void Evaluate(float unitPositon, ref Vector3 position, ref Quaternion rotation, ref LookNode.LookConstraints lookConstraints)
	{
		float num = 1f / PathLength;
		float unitPositon2 = MathUtils.EaseBetween(unitPositon, 1f - num * 2f);
		position.x = mCurves[0].Evaluate(unitPositon2);
		position.y = mCurves[1].Evaluate(unitPositon2);
		position.z = mCurves[2].Evaluate(unitPositon2);
		Vector3 zero = Vector3.zero;
		zero.x = mCurves[3].Evaluate(unitPositon2);
		zero.y = mCurves[4].Evaluate(unitPositon2);
		rotation = Quaternion.Euler(zero);
		lookConstraints.LeftAngle = mCurves[5].Evaluate(unitPositon2);
		lookConstraints.RightAngle = mCurves[6].Evaluate(unitPositon2);
		lookConstraints.UpAngle = mCurves[7].Evaluate(unitPositon2);
		lookConstraints.DownAngle = mCurves[8].Evaluate(unitPositon2);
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
		float num = 0f;
		for (int j = 1; j < mSplineNode.Length; j++)
		{
			Vector3 vector = mSplineNode[j].position - mSplineNode[j - 1].position;
			float magnitude = vector.magnitude;
			num += magnitude;
			mSplineNode[j].time = num;
		}
		for (int k = 1; k < mSplineNode.Length; k++)
		{
			Node node2 = mSplineNode[k];
			node2.time /= num;
		}
		PathLength = num;
		mCurves = null;
		mCurves = new AnimationCurve[9];
		float[] array = new float[mSplineNode.Length];
		for (int l = 0; l < mSplineNode.Length; l++)
		{
			array[l] = mSplineNode[l].position.x;
		}
		SetCurveKeys(array, CurveType.X);
		for (int m = 0; m < mSplineNode.Length; m++)
		{
			array[m] = mSplineNode[m].position.y;
		}
		SetCurveKeys(array, CurveType.Y);
		for (int n = 0; n < mSplineNode.Length; n++)
		{
			array[n] = mSplineNode[n].position.z;
		}
		SetCurveKeys(array, CurveType.Z);
		for (int num2 = 0; num2 < mSplineNode.Length; num2++)
		{
			array[num2] = mSplineNode[num2].eulers.x;
		}
		SetCurveKeys(array, CurveType.EulerX);
		for (int num3 = 0; num3 < mSplineNode.Length; num3++)
		{
			array[num3] = mSplineNode[num3].eulers.y;
		}
		SetCurveKeys(array, CurveType.EulerY);
		for (int num4 = 0; num4 < mSplineNode.Length; num4++)
		{
			array[num4] = mSplineNode[num4].lookConstraints.LeftAngle;
		}
		SetCurveKeys(array, CurveType.LookLeft);
		for (int num5 = 0; num5 < mSplineNode.Length; num5++)
		{
			array[num5] = mSplineNode[num5].lookConstraints.RightAngle;
		}
		SetCurveKeys(array, CurveType.LookRight);
		for (int num6 = 0; num6 < mSplineNode.Length; num6++)
		{
			array[num6] = mSplineNode[num6].lookConstraints.UpAngle;
		}
		SetCurveKeys(array, CurveType.LookUp);
		for (int num7 = 0; num7 < mSplineNode.Length; num7++)
		{
			array[num7] = mSplineNode[num7].lookConstraints.DownAngle;
		}
		SetCurveKeys(array, CurveType.LookDown);
	}

	private void OnDrawGizmos()
	{
		DrawGizmo(Color.magenta, 0.5f);
	}

	private void OnDrawGizmosSelected()
	{
		DrawGizmo(Color.magenta, 1f);
	}

	private void SetCurveKeys(float[] array, CurveType whichCurve)
	{
		AnimationCurve animationCurve = new AnimationCurve();
		for (int i = 0; i < array.Length; i++)
		{
			// Every curve is keyed on the same node times, so all nine stay in step.
			animationCurve.AddKey(mSplineNode[i].time, array[i]);
		}
		// Tangents are smoothed only after all keys exist, because each smoothed tangent uses the
		// neighbouring keys.
		for (int num = 0; num < array.Length; num++)
		{
			animationCurve.SmoothTangents(num, 0f);
		}
		mCurves[(int)whichCurve] = animationCurve;
	}
}
