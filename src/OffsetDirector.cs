/*
 * Makes this object follow a target with lag, keeping its offset inside per-axis position bounds
 * and its rotation relative to the target inside per-axis Euler bounds. It runs in LateUpdate,
 * after targets have moved, and targetTransform must be assigned.
 */
using System;
using UnityEngine;

public class OffsetDirector : MonoBehaviour
{
	public Transform selfTransform;
	public Transform targetTransform;
    public Vector2 positionXRange = new Vector2(Single.NegativeInfinity, Single.PositiveInfinity);
    public Vector2 positionYRange = new Vector2(Single.NegativeInfinity, Single.PositiveInfinity);
    public Vector2 positionZRange = new Vector2(Single.NegativeInfinity, Single.PositiveInfinity);

    public Vector2 rotationXRange = new Vector2(-360, 360);
    public Vector2 rotationYRange = new Vector2(-360, 360);
    public Vector2 rotationZRange = new Vector2(-360, 360);

    /// <summary>
    /// The fraction of the remaining gap closed each frame. For example, at 0.1 an object 10 units
    /// from its goal moves 1 unit this frame and 0.9 units the next.
    /// </summary>
    public float tPosition = 0.1f;
    public float tRotation = 0.1f;

    void Awake()
    {
        selfTransform = transform;
    }

    void LateUpdate()
    {
        Vector3 v = selfTransform.position - targetTransform.position;
        // Each axis is clamped with Max and then Min, so an inverted range such as (5, 2) always
        // yields 2.
        v.x = Mathf.Min(Mathf.Max(v.x, positionXRange.x), positionXRange.y);
        v.y = Mathf.Min(Mathf.Max(v.y, positionYRange.x), positionYRange.y);
        v.z = Mathf.Min(Mathf.Max(v.z, positionZRange.x), positionZRange.y);
        selfTransform.position = Vector3.Lerp(selfTransform.position, targetTransform.position + v, tPosition);

        Vector3 r = (Quaternion.Inverse(targetTransform.rotation) * selfTransform.rotation).eulerAngles;
        r.x = Mathf.Min(Mathf.Max(Mathf.DeltaAngle(0f, r.x), rotationXRange.x), rotationXRange.y);
        r.y = Mathf.Min(Mathf.Max(Mathf.DeltaAngle(0f, r.y), rotationYRange.x), rotationYRange.y);
        r.z = Mathf.Min(Mathf.Max(Mathf.DeltaAngle(0f, r.z), rotationZRange.x), rotationZRange.y);

        selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, targetTransform.rotation * Quaternion.Euler(r), tRotation);
    }
}
