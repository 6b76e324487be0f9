/*
 * Sniper camera action. Enter takes the aim angles from a preceding idle action and records the
 * start time. Calc then runs each frame: it blends the camera toward a point behind the crosshair,
 * clamps the angles, and adds shake, curve-driven sway and recoil. Recoil raises the recoil, Calc
 * decays it, and SetAcc sets how strong the sway and recoil are.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Times;
using Jalrinor.Events;

public class SniperAction : IdleAction
{
    public float accurate = 0.1f, accurateTimeScale = 1, recoil = 1, recoilTimeStep = 0.1f, recoilTimeScale = 1;
    public bool withAccurate;
    public AnimationCurve accurateCurveX, accurateCurveY;
    public bool withRecoil;
    public float recoilTime;
    public AnimationCurve recoilCurveX, recoilCurveY;

    public float tempTime;

    public override Transform Calc(float time)
    {
        // Blend fraction, computed before currentTime advances. During entry it is this frame's
        // share of the remaining entry time, so the camera arrives as entry ends. For example,
        // enterTime 0.5, currentTime 0.3 and delta 0.02 give p = 0.02 / 0.2 = 0.1.
        var p = this.enterTime <= 0 || (this.enterTime - this.currentTime) <= 0 ?
            1 : GameManager.Instance.DeltaTime / (this.enterTime - this.currentTime);
        currentTime += GameManager.Instance.DeltaTime;
        // After entry the rate comes from the time argument, or 1 (snap) when time is zero or
        // less. During entry the angles keep being recomputed from tempTarget.
        if (this.currentTime > this.enterTime)
            p = time <= 0 ? 1 : GameManager.Instance.DeltaTime / time;
        else
            this.euler = this.CalcEuler(this.tempTarget);
        // Sway starts only after entry time has passed since Enter; until then accTime stays 0.
        var accTime = Mathf.Max(Time.time - this.tempTime - this.enterTime, 0);
        var vAcc = 
            this.tempTransform.rotation * (!this.withAccurate ? Vector3.zero
            : new Vector3(
                    accurateCurveX.Evaluate(accTime * accurateTimeScale),
                    accurateCurveY.Evaluate(accTime * accurateTimeScale),
                    0) * accurate
           );
        var vAdj = this.tempTransform.rotation
            * (
                !this.withRecoil || recoilTime <= 0 ? Vector3.zero
                : new Vector3(recoilCurveX.Evaluate(recoilTime), recoilCurveY.Evaluate(recoilTime), 0) * recoil
              );
        this.LerpFov(this.targetCamera.fieldOfView, this.cameraFov, p);
        // Angles are clamped before shake is added, so while shakeTime lasts the shake can push x
        // and y past their limits.
        this.tempEuler.x = Mathf.Min(Mathf.Max(this.eulerXRange.x, this.euler.x), this.eulerXRange.y) + (this.shakeTime <= 0 ? 0 : Random.Range(0.5f, 1f) * this.shake * this.shakeTime);
        this.tempEuler.y = Mathf.Min(Mathf.Max(this.eulerYRange.x, this.euler.y), this.eulerYRange.y) + (this.shakeTime <= 0 ? 0 : Random.Range(0.5f, 1f) * this.shake * this.shakeTime);
        this.tempEuler.z = Mathf.Min(Mathf.Max(this.eulerZRange.x, this.euler.z), this.eulerZRange.y);
        this.shakeTime -= GameManager.Instance.DeltaTime;
        // Decay is proportional to recoilTime itself: 0.5 with delta 0.02 and scale 1 drops by
        // 0.01 to 0.49. The next line stops it going below 0.
        this.recoilTime -= GameManager.Instance.DeltaTime * this.recoilTime * this.recoilTimeScale;
        this.recoilTime = Mathf.Max(0, this.recoilTime);
        var vCrosshair = this.refrenceTrans.rotation * Quaternion.Euler(this.euler) * new Vector3(0, 0, -this.distance);
        var vCamera = this.leverTransform.position + this.refrenceTrans.rotation * Quaternion.Euler(this.tempEuler) * new Vector3(0, 0, -10);
        var vCameraPos = Vector3.Lerp(this.theTransform.position, this.leverTransform.position + vCrosshair, p);
        var angle = Vector3.Angle(this.targetTransform.position - vCamera, this.targetTransform.position - vCameraPos);
        // When the two directions to the target line up, the rotation comes from looking from
        // vCamera at the target plus sway and recoil, and the camera then moves to the blended
        // position keeping that rotation. Otherwise it looks at tempTarget without sway or recoil.
        if (angle < 1 || angle > 179)
        {
            this.tempPosition = this.theTransform.position;
            this.tempTransform.position = vCamera;
            this.tempTransform.LookAt(this.targetTransform.position + vAcc + vAdj);
            this.tempTransform.position = vCameraPos;
        }
        else
        {
            this.tempTransform.position = vCameraPos;
            this.tempTransform.LookAt(this.tempTarget);
        }
        if (this.shakeTime > 0)
            this.tempTransform.position += Random.onUnitSphere * this.shakePosition * this.shakeTime;
        return this.tempTransform;
    }

    public override void Enter(ICameraAction lastAction, params object[] messages)
    {
        if (lastAction is IdleAction)
        {
            var idleAction = lastAction as IdleAction;
            this.euler = idleAction.euler;
        }
        base.Enter(lastAction, messages);
        this.tempTime = Time.time;
    }

    public override void SetAcc(int value)
    {
        // For example, value 75 gives recoil 10 × 25 / 50 = 5 and accurate 25 / 50 = 0.5; any
        // value of 100 or more sets both to 0.
        recoil = (10 * Mathf.Max(0f, 100 - value)) / (50);
        accurate = Mathf.Max(0f, 100 - value) / (50);
    }

    public override void Recoil(float value)
    {
        this.recoilTime = Mathf.Min(this.recoilTime + this.recoilTimeStep, 1);
    }
}
