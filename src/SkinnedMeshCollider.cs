/*
 * Ray-tests the current pose of a skinned mesh on the CPU. Start caches the shared mesh's
 * vertices, bind poses, bone weights, bones, UVs and per-submesh triangle lists. Each RayCast
 * first re-skins every vertex into world space with UpdateSkin. It then runs a ray–triangle test
 * over every triangle of every submesh and appends a HitInfo for each hit. Start must have run
 * before either method is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinnedMeshCollider : MonoBehaviour
{
	/// <summary>
	/// One ray hit. point and distance are in world space, because the tested vertices are.
	/// </summary>
	public struct HitInfo
	{
		public Transform transform;

		public Vector3 point;

		public Vector3 normal;

		public Vector2 uv;

		public float distance;
	}

	private Matrix4x4[] bindposes;

	private Transform[] bones;

	private BoneWeight[] boneWeights;

	private MeshCollider collide;

	private List<SkinnedMeshCollider.HitInfo> hitInfos = new List<SkinnedMeshCollider.HitInfo>();

	private Mesh mesh;

	/// <summary>
	/// Scratch buffer of skinned world-space positions, one per source vertex, overwritten by every
	/// UpdateSkin call.
	/// </summary>
	private Vector3[] newVert;

	private Vector2[] newVertUV;

	private SkinnedMeshRenderer skinnedMeshRenderer;

	private int subMeshCount;

	private int[][] subMeshs;

	private Vector3[] vertices;

	/// <summary>
	/// When true, triangles whose winding normal points along the ray direction are skipped.
	/// </summary>
	public bool ignoreBackFaces = true;

	private void InitMeshInfo()
	{
		Mesh sharedMesh = this.skinnedMeshRenderer.sharedMesh;
		this.vertices = sharedMesh.vertices;
		this.bindposes = sharedMesh.bindposes;
		this.boneWeights = sharedMesh.boneWeights;
		this.bones = this.skinnedMeshRenderer.bones;
		this.subMeshCount = sharedMesh.subMeshCount;
		this.subMeshs = new int[this.subMeshCount][];
		for (int i = 0; i < this.subMeshCount; i++)
		{
			this.subMeshs[i] = sharedMesh.GetTriangles(i);
		}
		this.newVertUV = sharedMesh.uv;
		this.newVert = new Vector3[this.vertices.Length];
	}

	/// <summary>
	/// Appends hits to the caller's list without clearing it, then reports whether the list is
	/// non-empty afterwards, so entries already present before the call also count. Hits are added
	/// in triangle order and are not sorted by distance.
	/// </summary>
	public bool RayCast(Ray ray, ref List<SkinnedMeshCollider.HitInfo> hitInfos)
	{
		if (this.skinnedMeshRenderer == null)
		{
			return false;
		}
		this.UpdateSkin();
		Vector3 origin = ray.origin;
		Vector3 direction = ray.direction;
		for (int i = 0; i < this.subMeshCount; i++)
		{
			int indexCount = this.subMeshs[i].Length;
			for (int j = 0; j < indexCount; j += 3)
			{
				int index0 = this.subMeshs[i][j];
				int index1 = this.subMeshs[i][j + 1];
				int index2 = this.subMeshs[i][j + 2];
				Vector3 vertex0 = this.newVert[index0];
				Vector3 vertex1 = this.newVert[index1];
				Vector3 vertex2 = this.newVert[index2];
				Vector3 edge1 = vertex1 - vertex0;
				Vector3 edge2 = vertex2 - vertex0;
				// This unnormalized cross product is zero for a degenerate triangle, which is
				// skipped. The same vector is stored as the hit normal, so its length is twice the
				// triangle's area.
				Vector3 faceNormal = Vector3.Cross(edge1, edge2);
				if (faceNormal.x != 0f || faceNormal.y != 0f || faceNormal.z != 0f)
				{
					if (!this.ignoreBackFaces || Vector3.Dot(direction, faceNormal) < 0f)
					{
						Vector3 toOrigin;
						// Möller–Trumbore test. det and toOrigin flip sign together so that det is
						// positive for either winding, which lets the u and v bounds below be
						// compared against det before any division.
						Vector3 pvec = Vector3.Cross(direction, edge2);
						float det = Vector3.Dot(edge1, pvec);
						if (det > 0f)
						{
							toOrigin = origin - vertex0;
						}
						else
						{
							toOrigin = vertex0 - origin;
							det = -det;
						}
						// Rays nearly parallel to the triangle's plane give a det below 1e-5 and
						// are rejected.
						if (det >= 1E-05f)
						{
							float u = Vector3.Dot(toOrigin, pvec);
							if (u >= 0f)
							{
								if (u <= det)
								{
									Vector3 qvec = Vector3.Cross(toOrigin, edge1);
									float v = Vector3.Dot(direction, qvec);
									if (v >= 0f)
									{
										// The checks u ≥ 0, v ≥ 0 and u + v ≤ det keep the scaled
										// barycentric coordinates inside the triangle.
										if (v + u <= det)
										{
											// A negative rayDistance means the hit lies behind
											// the ray origin, so it is skipped.
											float rayDistance = Vector3.Dot(edge2, qvec);
											if (rayDistance < 0f)
											{
												continue;
											}
											float invDet = 1f / det;
											rayDistance *= invDet;
											u *= invDet;
											v *= invDet;
											Vector3 point = origin + rayDistance * direction;
											SkinnedMeshCollider.HitInfo hitInfo = default(SkinnedMeshCollider.HitInfo);
											hitInfo.transform = base.transform;
											hitInfo.distance = Vector3.Distance(point, origin);
											hitInfo.normal = faceNormal;
											hitInfo.point = point;
											// UV is interpolated with weights (1−u−v, u, v). For
											// example, u = 0.25 and v = 0.5 give the three
											// vertices weights of 0.25, 0.25 and 0.5.
											hitInfo.uv.x = this.newVertUV[index0].x + (this.newVertUV[index1].x - this.newVertUV[index0].x) * u + (this.newVertUV[index2].x - this.newVertUV[index0].x) * v;
											hitInfo.uv.y = this.newVertUV[index0].y + (this.newVertUV[index1].y - this.newVertUV[index0].y) * u + (this.newVertUV[index2].y - this.newVertUV[index0].y) * v;
											hitInfos.Add(hitInfo);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return hitInfos.Count != 0;
	}

	private void Start()
	{
		// Both components are read from this GameObject. InitMeshInfo then reads sharedMesh from
		// the renderer.
		this.skinnedMeshRenderer = (base.GetComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer);
		this.collide = (base.GetComponent(typeof(MeshCollider)) as MeshCollider);
		this.InitMeshInfo();
	}

	/// <summary>
	/// Linear blend skinning. Each vertex goes through its bind pose into bone space, then through
	/// that bone's current localToWorldMatrix, and the up to four results are summed by weight.
	/// Bones whose weight has a magnitude of at most 1e-5 are skipped.
	/// </summary>
	private void UpdateSkin()
	{
		for (int i = 0; i < this.vertices.Length; i++)
		{
			this.newVert[i] = new Vector3(0f, 0f, 0f);
			BoneWeight boneWeight = this.boneWeights[i];
			if (Mathf.Abs(boneWeight.weight0) > 1E-05f)
			{
				Vector3 bonePoint0 = this.bindposes[boneWeight.boneIndex0].MultiplyPoint3x4(this.vertices[i]);
				this.newVert[i] += this.bones[boneWeight.boneIndex0].transform.localToWorldMatrix.MultiplyPoint3x4(bonePoint0) * boneWeight.weight0;
			}
			if (Mathf.Abs(boneWeight.weight1) > 1E-05f)
			{
				Vector3 bonePoint1 = this.bindposes[boneWeight.boneIndex1].MultiplyPoint3x4(this.vertices[i]);
				this.newVert[i] += this.bones[boneWeight.boneIndex1].transform.localToWorldMatrix.MultiplyPoint3x4(bonePoint1) * boneWeight.weight1;
			}
			if (Mathf.Abs(boneWeight.weight2) > 1E-05f)
			{
				Vector3 bonePoint2 = this.bindposes[boneWeight.boneIndex2].MultiplyPoint3x4(this.vertices[i]);
				this.newVert[i] += this.bones[boneWeight.boneIndex2].transform.localToWorldMatrix.MultiplyPoint3x4(bonePoint2) * boneWeight.weight2;
			}
			if (Mathf.Abs(boneWeight.weight3) > 1E-05f)
			{
				Vector3 bonePoint3 = this.bindposes[boneWeight.boneIndex3].MultiplyPoint3x4(this.vertices[i]);
				this.newVert[i] += this.bones[boneWeight.boneIndex3].transform.localToWorldMatrix.MultiplyPoint3x4(bonePoint3) * boneWeight.weight3;
			}
		}
	}
}
