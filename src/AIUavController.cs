/*
 * Runs a flying enemy carrier through attacking, moving between covers and dying. AttackC turns
 * the parent of uavAnimation toward the aim point, runs the base attack inside its own coroutine,
 * and then puts the parent back at the local position saved in origPosition. Awake must run before
 * AttackC, because it fills origPosition and creates the helper transform tmpTrans. GotoC reserves
 * a target cover, steers the NavMeshAgent there and turns to face it. It then runs the arrival
 * hooks on both sides. DieC stops movement, plays the explosion feedback, hides the meshes, frees
 * the cover and releases the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter;

public class AIUavController : AICarrierController
{
    // 施法锚点
    public Transform tmpTrans;

    // 动画
    public Animation uavAnimation;

    // 原始位置
    private Vector3 origPosition;

    public override IEnumerator AttackC()
    {
        // Saved again at each attack so that the restore at the end returns to the pose from just
        // before this attack.
        origPosition = uavAnimation.transform.parent.localPosition;

        // tmpTrans copies the parent's pose so that LookAt can work out the aim rotation without
        // moving the real parent.
        tmpTrans.position = uavAnimation.transform.parent.position;
        tmpTrans.rotation = uavAnimation.transform.parent.rotation;

        // 视线目标
        tmpTrans.LookAt(GetAimPosition());

        // Each frame Lerp covers deltaTime / changeLegRotateTime of the remaining turn. With a
        // frame of 0.02 and a value of 0.5, that is 4% per frame, and the loop ends within 5
        // degrees.
        Quaternion aimRotation = tmpTrans.rotation;
        while(Quaternion.Angle(uavAnimation.transform.parent.rotation, aimRotation) > 5f)
        {
            uavAnimation.transform.parent.rotation = Quaternion.Lerp(uavAnimation.transform.parent.rotation, aimRotation,
                Time.deltaTime / SingletonScript<ShooterGameTricker>.Instance.changeLegRotateTime);
            yield return null;
        }

        // Snaps the last few degrees and reads the aim point again, because the target may have
        // moved during the turn.
        uavAnimation.transform.parent.LookAt(GetAimPosition());

        IEnumerator baseAttack = base.AttackC();

        uavAnimation.CrossFade("u_attack_01", 0.1f);

        // Runs the base attack inline, so its yields happen inside this coroutine and the restore
        // below waits until it finishes.
        while (baseAttack.MoveNext())
        {
            yield return baseAttack.Current;
        }

        // The restore only runs if this coroutine reaches its end.
        uavAnimation.transform.parent.localPosition = origPosition;
        uavAnimation.transform.parent.localEulerAngles = Vector3.zero;
    }

    public override IEnumerator AttackCTran()
    {
        // Applies the same reset as the end of AttackC before the base routine runs. This way the
        // parent is back at rest even when AttackC stopped early.
        uavAnimation.transform.parent.localPosition = origPosition;
        uavAnimation.transform.parent.localEulerAngles = Vector3.zero;

        IEnumerator baseAttackTran = base.AttackCTran();
        while (baseAttackTran.MoveNext())
        {
            yield return baseAttackTran.Current;
        }
    }

    public override void Awake()
    {
        base.Awake();

        origPosition = uavAnimation.transform.parent.localPosition;
        // A new root GameObject replaces any tmpTrans assigned in the inspector.
        tmpTrans = new GameObject("tmpTrans").transform;
    }

    public override string CarrierSound()
    {
        // The same key starts the looping sound in GotoC and stops it in DieC.
        return "fx_uav";
    }

    public override IEnumerator CrouchC()
    {
        uavAnimation.CrossFade("u_idle_01", 0.1f);

        yield return null;
    }

    public override IEnumerator DieC(params object[] messageParams)
    {
        // Started as a separate coroutine that is not waited on.
        StartCoroutine(UseSkillCTran());

        // Clearing running makes the loops in GotoC exit at their next check.
        running = false;

        navMeshAgent.enabled = false;

        if (this.aiInfo != null)
        {
            // Calling Equals on the literal still works when the tag is null.
            if("Target".Equals(this.aiInfo.tag))
            {
                Singleton<GameContext>.Instance.SetKv("tmp_event_trigger", "Target");
            }
        }

        SingletonScript<EffectsManager>
            .Instance.Effect(selfTransform.position, selfTransform.rotation,
            EffectsManager.EffectType.WFXM_ExplosiveSmokeGroundSmall, 4F);
        
        object[] explodeArgs = new object[] { this };
        SingletonScript<GameManager>.Instance.inputController.Handle(this, MessageType.Explode, explodeArgs);

        Singleton<TaskManager>.Instance.Submit(new SoundEffectTask("fx_explode2", gameObject.transform.position, false));

        SingletonScript<ShooterSoundManager>.Instance.StopEffect(CarrierSound());

        // The meshes are hidden rather than destroyed, so the UAV disappears at once while the 0.5
        // second wait lets the effect and the sound play.
        MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer>();
        for(int i = 0; i < meshRenderers.Length; ++i)
        {
            meshRenderers[i].enabled = false;
        }

        yield return new WaitForSeconds(0.5F);

        // The cover is released only after the wait, and then set to null so it is not left a
        // second time.
        if(blindage != null)
        {
            blindage.OnLeave(this);
            blindage = null;
        }

        recycleItem.Release();
    }

    public override IEnumerator GotoC(IBlindage targetBlindage)
    {
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect(CarrierSound(), false);

        this.running = true;

        // If the target is null or already taken, the coroutine skips straight to clearing
        // running, although the flight sound has already started.
        if((targetBlindage != null) &&
            targetBlindage.IsAvailable)
        {
            if (this.blindage != null)
            {
                // Unsubscribes before leaving so that events from the old cover no longer reach
                // this UAV. Both sides are then told about the leave.
                blindage.onItemEvent -= OnBlindageEvent;
                this.blindage.OnLeave(this);
                this.OnLeave(this.blindage);
            }

            // Reserves the target while the UAV is on its way, so FindNearestAvailableBlindage
            // skips it for other units.
            targetBlindage.OnPreArrive(this);

            // The cast requires the target to be an AbsBlindage; any other IBlindage throws
            // InvalidCastException.
            AbsBlindage targetAbsBlindage = (AbsBlindage)targetBlindage;
            targetAbsBlindage.onItemEvent += OnBlindageEvent;
            this.blindage = targetAbsBlindage;

            navMeshAgent.enabled = true;
            navMeshAgent.SetDestination(targetAbsBlindage.shirkerPosition.position);

            uavAnimation.CrossFade("u_fly_01", 0.1f);

            // Waits one frame and then 0.2 seconds after SetDestination before remainingDistance
            // is first read.
            yield return null;
            yield return new WaitForSeconds(0.2f);

            // Any distance above 3 is also above 0.1, so in effect the loop stops within 3 units.
            // For example, 2.5 ends it, and an infinite distance keeps it going. The loop also
            // stops if running is cleared, the state leaves Goto, or the transform is gone.
            while (this.running &&
                IsGoto(CurrentEnum) &&
                targetAbsBlindage != null &&
                this.selfTransform != null &&
                (navMeshAgent.remainingDistance > 3F) &&
                (navMeshAgent.remainingDistance == float.PositiveInfinity ||
                navMeshAgent.pathStatus != NavMeshPathStatus.PathComplete ||
                navMeshAgent.remainingDistance > 0.1F))
            {
                // Called every frame on both sides; the override in this class does nothing.
                targetBlindage.OnGoto(this);
                this.OnGoto(targetBlindage);
                yield return null;
            }
            
            // 转向目标地点正确方位
            Quaternion coverRotation = this.TargetRotation(targetAbsBlindage);

            while (this.running &&
                IsGoto(CurrentEnum) &&
                this.selfTransform != null &&
                targetAbsBlindage != null &&
                Quaternion.Angle(this.selfTransform.rotation, coverRotation) > 5f)
            {
                // Uses the same per-frame Lerp rate and 5 degree stop as the turn in AttackC.
                this.selfTransform.rotation = Quaternion.Lerp(this.selfTransform.rotation, coverRotation,
                    Time.deltaTime / SingletonScript<ShooterGameTricker>.Instance.changeLegRotateTime);
                yield return null;
            }

            if (targetBlindage != null)
            {
                targetBlindage.OnArrive(this);
            }

            {
                // Runs the carrier's own arrival routine inline, with a null check because an
                // override may return null.
                IEnumerator preArrive = OnPreArrive(targetBlindage);
                if (preArrive != null)
                {
                    while(preArrive.MoveNext())
                    {
                        yield return preArrive.Current;
                    }
                }
            }

            this.OnArrive(targetBlindage);
        }

        // Also reached when the target was rejected, so running is always cleared on exit.
        this.running = false;
        yield return null;
    }

    public override void OnGoto(IBlindage blindage)
    {
    }
}
