/*
 * On Awake, statically batches the meshes under this object, with this object as the root.
 */
using UnityEngine;

/// <summary>
/// 静态合并自身，可合并到根节点上
/// </summary>
public class StaticBatchingThis : MonoBehaviour 
{
	void Awake () 
	{
        StaticBatchingUtility.Combine(gameObject);
	}
}
