/*
 * Camera action that keeps the camera on an orbit around leverTransform, at distance behind it,
 * with its angles measured against refrenceTrans and clamped to per-axis ranges. Enter with a
 * Vector3 sets a look target and starts an enter phase that reaches the new pose by enterTime.
 * After that, each frame eases toward the pose at a rate set by time. LateUpdate calls Calc, which
 * builds the pose on the helper tempTransform, then copies it onto theTransform. Init must run
 * before Calc, because it creates the helper transforms.
 */
using UnityEngine;

using Jalrinor.Cs;

public class IdleAction : AbsCameraAction
{
    public Transform refrenceTrans;
    public Transform theTransform;
    public Transform leverTransform;
    public Transform targetTransform;
    public Transform tempLeverTransform;
    public Vector3 euler;

    public Vector2 eulerXRange;
    public Vector2 eulerYRange;
    public Vector2 eulerZRange;

    public float time;
    public float currentTime;

    public Vector3 tempEuler;
    public Vector3 tempTarget;

    protected Vector3 tempPosition;
    protected Transform tempTransform;

    public float distance = 2f;

    bool inited;

    public IdleAction()
    {

    }
    private void Awake()
    {
        Init();
    }

    public virtual Transform Calc(float time)
    {
        // During the enter phase, t is this frame's share of the time still left, so the camera
        // arrives when enterTime ends; for example, enterTime 1, currentTime 0.5 and delta 0.1
        // give t = 0.2.
        float t = enterTime <= 0 || enterTime - currentTime <= 0 ? 1f : SingletonScript<GameManager>.Instance.DeltaTime / (enterTime - currentTime);

        currentTime += SingletonScript<GameManager>.Instance.DeltaTime;

        if (currentTime > enterTime)
        {
            // After the enter phase, t is a fixed per-frame step; for example, time 0.5 and delta
            // 0.02 give 0.04, an exponential ease toward the goal.
            t = time <= 0 ? 1f : SingletonScript<GameManager>.Instance.DeltaTime / time;
        }
        else
        {
            // The angles are recomputed toward tempTarget only during the enter phase; afterwards
            // they change only through Rotate.
            euler = CalcEuler(tempTarget);
        }

        LerpFov(targetCamera.fieldOfView, cameraFov, t);

        // The clamped angle gets a random jitter on x and y that shrinks as shakeTime runs down; z
        // is only clamped.
        tempEuler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y) + (shakeTime <= 0 ? 0f : UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime);
        tempEuler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y) + (shakeTime <= 0 ? 0f : UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime);
        tempEuler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        shakeTime -= SingletonScript<GameManager>.Instance.DeltaTime;

        // tr is the orbit offset: distance units back along the rotated forward axis from the
        // lever.
        Vector3 tr = refrenceTrans.rotation * Quaternion.Euler(tempEuler) * new Vector3(0f, 0f, -distance);
        // tl is a point 10 units back along the same direction, used as a reference for aiming.
        Vector3 tl = leverTransform.position + refrenceTrans.rotation * Quaternion.Euler(tempEuler) * new Vector3(0f, 0f, -10);

        Vector3 p = Vector3.Lerp(theTransform.position, leverTransform.position + tr, t);

        float a = Vector3.Angle(targetTransform.position - tl, targetTransform.position - p);

        // When the target, tl and p are almost in line, looking from tl gives a steady aim, which
        // is then kept after moving to p; otherwise the camera looks straight at tempTarget from
        // p.
        if (a < 1f || a > 179f)
        {
            tempPosition = theTransform.position;

            tempTransform.position = tl;

            if (Vector3.Distance(tempTransform.position, targetTransform.position) > 0.1f)
            {
                tempTransform.LookAt(targetTransform.position);
            }

            tempTransform.position = p;
        }
        else
        {
            tempTransform.position = p;
            tempTransform.LookAt(tempTarget);
        }

        if (shakeTime > 0)
        {
            tempTransform.position += UnityEngine.Random.onUnitSphere * shakePosition * shakeTime;
        }

        return tempTransform;
    }

    public Vector3 CalcEuler(Vector3 target)
    {
        tempLeverTransform.position = leverTransform.position;
        // Parenting to refrenceTrans makes the local angles read below relative to the reference,
        // as Calc applies them.
        tempLeverTransform.parent = refrenceTrans;
        tempLeverTransform.LookAt(target);

        Vector3 e = tempLeverTransform.localEulerAngles;

        // Wraps angles into -180 to 180 before clamping, so 350 becomes -10 and is not clamped as
        // a large positive value.
        e.x = e.x <= 180 ? e.x : e.x - 360;
        e.y = e.y <= 180 ? e.y : e.y - 360;
        e.z = e.z <= 180 ? e.z : e.z - 360;

        e.x = Mathf.Min(Mathf.Max(eulerXRange.x, e.x), eulerXRange.y);
        e.y = Mathf.Min(Mathf.Max(eulerYRange.x, e.y), eulerYRange.y);
        e.z = Mathf.Min(Mathf.Max(eulerZRange.x, e.z), eulerZRange.y);

        // The helper goes back under the lever so that it moves with the lever between calls.
        tempLeverTransform.parent = leverTransform;

        return e;
    }

    public override void Enter(ICameraAction lastAction, params object[] messages)
    {
        ShooterMessageHelper.OnType(messages).Case((Vector3 position) =>
        {
            tempTarget = position;
            euler = CalcEuler(tempTarget);
            // Resetting currentTime starts a new enter phase toward this target.
            currentTime = 0f;
        });

        entered = true;

        enabled = true;
    }

    public override void Init()
    {
        if (!inited)
        {
            inited = true;

            if (theTransform == null)
            {
                theTransform = transform;
            }

            if (tempLeverTransform == null)
            {
                tempLeverTransform = new GameObject("tempLever").transform;
            }

            tempLeverTransform.parent = leverTransform;
            tempLeverTransform.localPosition = Vector3.zero;

            if (tempTransform == null)
            {
                tempTransform = new GameObject("tempTransform").transform;
            }

            tempTransform.parent = theTransform.parent;

            cameraFovTime       = enterTime;
            // Starting past enterTime means the camera begins in the steady easing mode, with no
            // enter phase.
            currentTime         = enterTime + 1;
        }
    }

    public void LateUpdate()
    {
        // At a time scale of zero the pose is frozen; the debug lines are still drawn.
        if (Time.timeScale > 0)
        {
            Calc(time);

            theTransform.position = tempTransform.position;
            theTransform.rotation = tempTransform.rotation;
        }

        Dev.DrawLine(theTransform.position, leverTransform.position);
        Dev.DrawLine(theTransform.position, tempTarget, Color.blue);
    }

    public override void Recoil(float value)
    {
        
    }

    public override void Refresh()
    {

    }

    public override void Rotate(Vector3 offset, float t)
    {
        // Moves part of the way toward the scaled offset, set by t·rotateT, then clamps to the
        // angle ranges.
        euler = Vector3.Lerp(euler, euler + offset * rotateScale, t * rotateT);
        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
    }

    public override void SetReferenceTrans(Transform referenceTrans)
    {
        refrenceTrans = referenceTrans;
    }
}
