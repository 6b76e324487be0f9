/*
 * Spins a transform on each axis. While start is set, angular velocity eases toward
 * rotateVelocity; when start is cleared, it eases back toward initVelocity. CalcAcc advances each
 * velocity by an acceleration and clamps it at the target. Update then adds the velocities to
 * Euler angles kept in a field.
 */
using UnityEngine;

public class Rotater : MonoBehaviour
{
    public Transform target;

    public Vector3 initVelocity;

    public Vector3 rotateVelocity;

    public Vector3 rotateAcceleration;

    public Vector3 rotateDeceleration;

    public Vector3 currentRotateVelocity;

    public bool start;

    private Vector3 currentEulerAngles;

    /// <summary>
    /// Works on the offset from initVelocity, so the clamp holds in either direction. With init 0,
    /// target 90 and acceleration 30, a velocity of 80 over 0.5 s becomes 95; its offset exceeds
    /// 90, so 90 is returned.
    /// </summary>
    private float CalcAcc(float currentVelocity, float initVelocity, float targetVelocity, float acceleration)
    {
        var newVelocity = currentVelocity + acceleration * Time.deltaTime;
        var newOffsetVelocity = newVelocity - initVelocity;
        var targetOffsetVelocity = targetVelocity - initVelocity;
        if (Mathf.Abs(newOffsetVelocity) > Mathf.Abs(targetOffsetVelocity))
            return targetVelocity;
        return initVelocity + newOffsetVelocity;
    }

    void Start()
    {
        // Falls back to this object's own transform when no target is assigned.
        if (target == null)
            target = transform;
        currentEulerAngles = target.localEulerAngles;
    }

    void Update()
    {
        if (start)
        {
            currentRotateVelocity.x = CalcAcc(currentRotateVelocity.x, initVelocity.x, rotateVelocity.x, rotateAcceleration.x);
            currentRotateVelocity.y = CalcAcc(currentRotateVelocity.y, initVelocity.y, rotateVelocity.y, rotateAcceleration.y);
            currentRotateVelocity.z = CalcAcc(currentRotateVelocity.z, initVelocity.z, rotateVelocity.z, rotateAcceleration.z);
        }
        else
        {
            // When slowing, the roles swap: rotateVelocity is the reference, initVelocity is the
            // target and the deceleration is negated. With rotateVelocity 90 and init 0, speed
            // falls toward 0 and is clamped there.
            currentRotateVelocity.x = CalcAcc(currentRotateVelocity.x, rotateVelocity.x, initVelocity.x, -rotateDeceleration.x);
            currentRotateVelocity.y = CalcAcc(currentRotateVelocity.y, rotateVelocity.y, initVelocity.y, -rotateDeceleration.y);
            currentRotateVelocity.z = CalcAcc(currentRotateVelocity.z, rotateVelocity.z, initVelocity.z, -rotateDeceleration.z);
        }
        // Angles are kept in a field, because reading local Euler angles back from Unity returns a
        // normalised form.
        var targetRotation = currentEulerAngles;
        targetRotation.x += currentRotateVelocity.x * Time.deltaTime;
        targetRotation.y += currentRotateVelocity.y * Time.deltaTime;
        targetRotation.z += currentRotateVelocity.z * Time.deltaTime;
        currentEulerAngles = targetRotation;
        target.localEulerAngles = targetRotation;
    }
}
