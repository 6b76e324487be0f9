/*
 * Holds the skinned and static mesh collider lists set on this object.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Times;
using Jalrinor.Events;
using System.Collections.Generic;

public class SmcHandler : MonoBehaviour
{
    public List<SkinnedMeshCollider> skinnedMeshColliders;
    public List<StaticMeshCollider> staticMeshColliders;
}
