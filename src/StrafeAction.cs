/*
 * A camera action that runs in LateUpdate while game time is running. It builds aim angles from
 * clamped Euler values plus recoil and shake, applies them to an IK parent bone through temporary
 * helper transforms, and snaps the camera to an offset from a follow target. Enter takes a Vector3
 * target from its messages and derives the starting angles with CalcEuler; Rotate then shifts
 * those angles by input. Init, which Awake calls, must run before Calc, because it creates the
 * helper transforms that Calc reparents. Recoil raises recoilTime, which Calc reads through the
 * two curves and then decays.
 */
using System;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Components;
using Jalrinor.Excel;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Messages;
using Jalrinor;

public class StrafeAction : AbsCameraAction 
{
    public float followTime = 1;
    public float recoil = 1;
    /// <summary>
    /// Raised in steps by Recoil, kept below about 1, and decayed toward zero by Calc.
    /// </summary>
    public float recoilTime;
    public float recoilTimeStep = 0.1f;
    public float recoilTimeScale = 1;
    public Transform theTransform;
    public Transform ikTransform;
    public Transform ikRefrenceTrans;
    public Transform ikChildTrans;
    public Transform ikParentTrans;
    public Transform ikTempChildTrans;
    public Transform ikTempParentTrans;
    public Transform ikTempTargetTrans;
    public SphereCollider ikSphere;

    /// <summary>
    /// Aim angles in degrees, relative to ikRefrenceTrans. Each axis is clamped to its range
    /// vector, where x is the minimum and y is the maximum.
    /// </summary>
    public Vector3 euler;
    public Vector3 tempEuler;
    public Vector2 eulerXRange;
    public Vector2 eulerYRange;
    public Vector2 eulerZRange;

    /// <summary>
    /// World point received in Enter; CalcEuler is run against it while the enter phase lasts.
    /// </summary>
    public Vector3 tempDlaTarget;

    private int forCount = 1;

    public Transform ftTransform;
    public Transform ftTargetTransform;
    public Vector3 ftPositionOffset;
    public Vector3 ftRotationOffset;

    public bool withRecoil;
    public AnimationCurve recoilCurveX;
    public AnimationCurve recoilCurveY;

    private float currentTime;
    /// <summary>
    /// Guards Init so the helper objects are created only once, even though both Awake and callers
    /// may invoke it.
    /// </summary>
    private bool inited;

    public void Awake()
    {
        Init();
    }

    public void Calc()
    {
        var t = enterTime <= 0 || (enterTime - currentTime) <= 0 ? 1 : GameManager.Instance.DeltaTime / (enterTime - currentTime);
        // currentTime counts the time since Enter; once it passes enterTime, euler stops being
        // recomputed from the target.
        currentTime += GameManager.Instance.DeltaTime;
  
        // 初始化完成
        if (currentTime > enterTime)
        {
            t = followTime <= 0 ? 1 : GameManager.Instance.DeltaTime / followTime;
        }
        else
        {
            // During the enter phase, the angles are recomputed every frame, so they follow the
            // bones as they move; afterwards only Rotate changes euler.
            euler = CalcEuler(tempDlaTarget);
        }

        LerpFov(targetCamera.fieldOfView, cameraFov, 0.1f);

        recoilTime = Mathf.Max(0, recoilTime);
        // Recoil is subtracted on x and added on y. Shake adds a random factor from 0.5 to 1,
        // times shake, times the remaining shakeTime, so it fades as shakeTime counts down. For
        // example, shake 2 with shakeTime 0.5 adds between 0.5 and 1 degree.
        tempEuler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y)
            - (withRecoil && recoilTime > 0 ? recoilCurveX.Evaluate(recoilTime) * recoil : 0)
            + (shakeTime > 0 ? UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime : 0);
        tempEuler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y)
            + (withRecoil && recoilTime > 0 ? recoilCurveY.Evaluate(recoilTime) * recoil : 0)
            + (shakeTime > 0 ? UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime : 0);
        tempEuler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        // Decays in proportion to the current value, so recoilTime ×= (1 − dt·scale). For example,
        // 0.5 with dt 0.02 and scale 1 becomes 0.49.
        recoilTime -= GameManager.Instance.DeltaTime * recoilTime * recoilTimeScale;
        recoilTime = Mathf.Max(0, recoilTime);

        // shakeTime may go negative; every use checks > 0, so a negative value means no shake.
        shakeTime -= GameManager.Instance.DeltaTime;

        // The helpers copy the child and parent bone poses, and the temporary parent is hung under
        // the temporary child. Rotating the child to ikRefrenceTrans.rotation × tempEuler swings
        // the parent around it. Resetting the parent's position and copying its pose back gives
        // ikParentTrans that swing's rotation while it stays in place.
        ikTempChildTrans.position = ikChildTrans.position;
        ikTempChildTrans.rotation = ikChildTrans.rotation;
        ikTempParentTrans.position = ikParentTrans.position;
        ikTempParentTrans.rotation = ikParentTrans.rotation;
        ikTempParentTrans.parent = ikTempChildTrans;
        ikTempChildTrans.rotation = ikRefrenceTrans.rotation * Quaternion.Euler(tempEuler);
        ikTempParentTrans.parent = ikTransform;
        ikTempChildTrans.parent = ikTempParentTrans;
  
        ikTempParentTrans.position = ikParentTrans.position;
        ikTempParentTrans.parent = ikTransform;
        ikTempChildTrans.parent = ikTransform;

        ikParentTrans.position = ikTempParentTrans.position;
        ikParentTrans.rotation = ikTempParentTrans.rotation;

        // Lerp with a factor of 1 returns the second argument, so the camera snaps exactly to the
        // follow target's pose plus the offsets, whatever theTransform's current pose is.
        ftTransform.rotation = Quaternion.Lerp(theTransform.rotation, ftTargetTransform.rotation * Quaternion.Euler(ftRotationOffset), 1);
        ftTransform.position = Vector3.Lerp(theTransform.position, ftTargetTransform.rotation * ftPositionOffset + ftTargetTransform.position, 1);

        if (shakeTime > 0)
        {
            // Positional shake uses a random unit direction, scaled by shakePosition and the
            // remaining shakeTime.
            ftTransform.position += UnityEngine.Random.onUnitSphere * shakePosition * shakeTime;
        }
    }

    /// <summary>
    /// Positions the target helper, then reparents a copy of the child bone under ikRefrenceTrans
    /// and reads its local Euler angles. The result is the child's current rotation expressed
    /// relative to the reference, after which the helpers return under ikTransform.
    /// </summary>
    public Vector3 CalcEuler(Vector3 target)
    {
        ikTempTargetTrans.position = target;

        Vector3 tempAngle = Vector3.zero;
        ikTempChildTrans.position = ikChildTrans.position;
        ikTempChildTrans.rotation = ikChildTrans.rotation;
        ikTempParentTrans.position = ikParentTrans.position;
        ikTempParentTrans.rotation = ikParentTrans.rotation;

        ikTempChildTrans.parent = ikTempParentTrans;

        ikTempChildTrans.parent = ikRefrenceTrans;
        tempAngle = ikTempChildTrans.localEulerAngles;
        ikTempParentTrans.parent = ikTransform;
        ikTempChildTrans.parent = ikTransform;

        // Maps angles from 0–360 to the range −180 to 180 (350 becomes −10), so they can be
        // clamped against ranges that straddle zero.
        tempAngle.x = tempAngle.x <= 180 ? tempAngle.x : tempAngle.x - 360;
        tempAngle.y = tempAngle.y <= 180 ? tempAngle.y : tempAngle.y - 360;
        tempAngle.z = tempAngle.z <= 180 ? tempAngle.z : tempAngle.z - 360;
        return tempAngle;
    }

    /// <summary>
    /// Only a Vector3 message resets the aim and restarts the enter phase; without one, euler and
    /// currentTime keep their values. The camera helper always starts from the camera's current
    /// pose.
    /// </summary>
    public override void Enter(ICameraAction lastAction,params object[] messages)
    { 
        ShooterMessageHelper.OnType(messages)
            .Case<Vector3>(position =>
            {
                tempDlaTarget = position;
                euler = CalcEuler(tempDlaTarget);
                currentTime = 0;
            });

        ftTransform.position = theTransform.position;
        ftTransform.rotation = theTransform.rotation;



        entered = true;
        enabled = true;
    }

    public override void Init()
    {
        if (inited)
            return;

        inited = true;

        if (ikTransform == null)
            ikTransform = transform;

        if (ikTempChildTrans == null)
        {
            ikTempChildTrans = new GameObject("ikTempChildGo").transform;
            ikTempChildTrans.parent = ikTransform;
        }


        if (ikTempParentTrans == null)
        {
            ikTempParentTrans = new GameObject("ikTempParentGo").transform;
            ikTempParentTrans.parent = ikTransform;
            ikTempParentTrans.gameObject.layer = LayerMask.NameToLayer("IK");
            ikSphere = ikTempParentTrans.gameObject.Get<SphereCollider>();
            ikSphere.radius = 0;
        }

        if (ikTempTargetTrans == null)
        {
            ikTempTargetTrans = new GameObject("ikTempTargetGo").transform;
            ikTempTargetTrans.parent = ikTransform;
        }

    

        if (ftTransform == null)
        {
            ftTransform = new GameObject("ftTransformGo").transform;
        }


        // Starting past enterTime means Calc skips the enter phase until an Enter call supplies a
        // target.
        currentTime = this.enterTime + 1;

    }

    public override void Recoil(float value)
    {
        // Adds the step while the sum stays below 1, and otherwise subtracts it; with a step of
        // 0.1, 0.95 becomes 0.85.
        recoilTime = (recoilTime + recoilTimeStep) < 1 ? recoilTime + recoilTimeStep : recoilTime - recoilTimeStep;
    }

    public override void Refresh(){ }

    public override void Rotate(Vector3 offset, float t)
    {
        // Vector3.Lerp clamps its factor to the range 0–1, so this adds offset × rotateScale ×
        // min(1, t × rotateT) before the per-axis clamp.
        euler = Vector3.Lerp(euler, euler + offset * rotateScale, t * rotateT);
        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
    }
    
    public void LateUpdate()
    {
        // While the game is paused with timeScale at 0, the camera and the bone adjustment are
        // frozen.
        if (Time.timeScale > 0)
        {
            Calc();
            theTransform.position = ftTransform.position;
            theTransform.rotation = ftTransform.rotation;
        }
    }
}
