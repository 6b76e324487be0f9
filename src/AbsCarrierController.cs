/*
 * Serves as the base controller for combatants that are carriers rather than soldiers. Every
 * soldier coroutine, such as aiming, hiding or reloading, yields a single frame, and the cover
 * hooks are empty. States therefore finish on the next frame unless a subclass overrides them.
 * Handle adds a metal impact effect for Hitted messages and then passes the message to the base
 * handler.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 运输器
/// </summary>
public abstract class AbsCarrierController : AbsCombatantController
{
    public override IEnumerator AimC()
    {
        yield return null;
    }

    public override IEnumerator AttackC()
    {
        yield return null;
    }

    public override IEnumerator ChangeC()
    {
        yield return null;
    }

    public override IEnumerator CrouchC()
    {
        yield return null;
    }

    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        // For Hitted, spawns the impact effect at the hit point, using the rotation of the hit
        // object.
        switchMessage

            .Case<AbsItem, AbsShooterHit>(MessageType.Hitted, (shooter, hit) =>
            {
                SingletonScript<EffectsManager>.Instance.Effect(hit.point, hit.gameObject.transform.rotation, EffectsManager.EffectType.WFXM_BImpactMetalHoleLit, 0.3F);
            })
            
            ;

        // Called after the local case so that the base class still handles the same message.
        base.Handle(source, switchMessage, messages);
    }

    public override IEnumerator HideC(IBlindage blindage)
    {
        yield return null;
    }

    public override IEnumerator IdleC()
    {
        yield return null;
    }

    public override void OnArrive(IBlindage blindage)
    {
    }

    public override void OnGoto(IBlindage blindage)
    {
    }

    public override void OnLeave(IBlindage blindage)
    {
    }

    public override IEnumerator OnPreArrive(IBlindage blindage)
    {
        // Controllers such as the UAV run this inline, so arriving at a cover takes one extra
        // frame.
        yield return null;
    }

    public override IEnumerator ReloadC(IWeapon weapon)
    {
        yield return null;
    }

    public override IEnumerator ShowC(IBlindage blindage)
    {
        yield return null;
    }

    public override IEnumerator StandC()
    {
        yield return null;
    }
    
    public override void Start()
    {
        base.Start();
    }

    public override IEnumerator UseSkillC(Jalrinor.Shooter.Skills.AbsSkill skill)
    {
        yield return null;
    }
}
