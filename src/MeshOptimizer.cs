/*
 * Calls Optimize on every child MeshFilter's mesh when the object wakes.
 */
using UnityEngine;

public class MeshOptimizer : MonoBehaviour {

	void  Awake () 
	{
		MeshFilter[] meshFilter = this.gameObject.GetComponentsInChildren<MeshFilter>();

		for (int i = 0; i < meshFilter.Length; i++)
		{
			meshFilter[i].mesh.Optimize();
		}
	}
}
