/*
 * Hostage form of the soldier AI: change, skill, attack and aim each just yield one frame, and
 * moving to cover crossfades a run animation. On death it records itself on the game context
 * before the soldier death runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Shooter.Skills;

public class AIHostageController : AISoldierController
{
    /// <summary>
    /// Public, so each instance can set it in the inspector.
    /// </summary>
    public string runAnim = "H1run_01";

    public override void ChangeState(CombatantStateType itemStateType, params object[] messages)
    {
        
        base.ChangeState(itemStateType, messages);
    }

    public override IEnumerator ChangeC()
    {
        yield return null;
    }

    public override IEnumerator UseSkillC(AbsSkill skill)
    {
        yield return null;
    }

    public override IEnumerator AttackC()
    {
        yield return null;
    }

    public override IEnumerator AimC()
    {
        yield return null;
    }

    public override void OnGoto(IBlindage blindage)
    {
        combatantAnimation.CrossFade(runAnim, .1f);
    }

    public override IEnumerator CrouchC()
    {
        return base.CrouchC();
    }

    /// <summary>
    /// A killed hostage sets tmp_event_trigger, whose lose trigger hands the reason and the
    /// hostage on to the loss.
    /// </summary>
    public override IEnumerator DieC(params object[] messageParams)
    {
        GameContext.Instance.SetKv<string>("tmp_event_trigger", Jalrinor.Excel.AIInfo.TAG_HOSTAGE, Jalrinor.Excel.AIInfo.TAG_HOSTAGE, this);
        // DieC is not an iterator, so the key is set as soon as it is called, before the returned
        // coroutine runs.
        return base.DieC(messageParams);
    }
}
