/*
 * Builds meshes that hold one triangle for each pixel of a width-by-height grid, with all three
 * vertices of a triangle placed at that pixel's position mapped to the -1..1 range. GetMeshes
 * splits the pixel count into chunks and calls GetMesh once per chunk. It keeps the results in the
 * shared static meshes array and records the pixel count in currentTris. HasMeshes reports whether
 * every slot is filled, and Cleanup destroys the meshes and clears the array.
 */
using UnityEngine;
using System;

[Serializable]
public class Triangles : MonoBehaviour {
	[NonSerialized]
	public static int currentTris;
	[NonSerialized]
	public static Mesh[] meshes;

	public static void Cleanup () {
		if (meshes != null) {
			for (var i = 0; i < meshes.Length; i++) {
				if (null != meshes[i]) {
					DestroyImmediate (meshes[i]);
					meshes[i] = null;
				}
			}
			meshes = null;
		}
	}

	public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
		var mesh = new Mesh ();
		mesh.hideFlags = HideFlags.DontSave;

		var vertices = new Vector3[triCount * 3];
		var normals = new Vector2[triCount * 3];
		var uvs = new Vector2[triCount * 3];
		var triangles = new int[triCount * 3];

		for (int i = 0; i < triCount; i++) {
			int offset = i * 3;

			int pix = triOffset + i;
			// Integer division of pix picks the row; e.g. width 4, height 2, pix 5 gives u = 1/4 =
			// 0.25 and v = 1/2 = 0.5, so the center is (-0.5, 0, 1).
			float u = Mathf.Floor (pix % totalWidth) / totalWidth;
			float v = Mathf.Floor (pix / totalWidth) / totalHeight;

			var center = new Vector3 (u * 2.0f - 1.0f, v * 2.0f - 1.0f, 1.0f);
			vertices[offset] = center;
			vertices[offset + 1] = center;
			vertices[offset + 2] = center;

			// Despite the array name these go to mesh.uv and tag the three coincident vertices as
			// distinct corners, while the pixel coordinate goes to uv2.
			normals[offset] = new Vector2 (0.0f, 0.0f);
			normals[offset + 1] = new Vector2 (1.0f, 0.0f);
			normals[offset + 2] = new Vector2 (0.0f, 1.0f);

			uvs[offset] = new Vector2 (u, v);
			uvs[offset + 1] = new Vector2 (u, v);
			uvs[offset + 2] = new Vector2 (u, v);

			triangles[offset] = offset;
			triangles[offset + 1] = offset + 1;
			triangles[offset + 2] = offset + 2;
		}

		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = normals;
		mesh.uv2 = uvs;

		return mesh;
	}

	public static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
		// 21666 triangles give 64998 vertices, which fits a 16-bit index range; e.g. a 200x200
		// grid has 40000 triangles and yields two meshes of 21666 and 18334.
		var max = 21666;
		var tris = totalWidth * totalHeight;
		currentTris = tris;

		meshes = new Mesh[Mathf.CeilToInt (1.0f * tris / (1.0f * max))];

		int index = 0;
		var tri = 0;
		for (index = 0; index < tris; index += max) {
			var trisLeft = Mathf.FloorToInt (Mathf.Clamp (tris - index, 0, max));
			meshes[tri] = GetMesh (trisLeft, index, totalWidth, totalHeight);
			tri++;
		}

		return (HasMeshes () && currentTris == totalWidth * totalHeight) ? meshes : meshes;
	}

	public static bool HasMeshes () {
		if (meshes == null)
			return false;
		for (var i = 0; i != meshes.Length; ++i) {
			if (null == meshes[i])
				return false;
		}
		return true;
	}

	public void Main () {
        
	}
}
