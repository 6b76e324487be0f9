using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Shooter.Skills;

/// <summary>
/// Hostage that only runs between points: skill, attack, aim and change states end after one frame.
/// </summary>
public class AIHostageController : AISoldierController
{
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

    /// <summary>
    /// The run animation replaces the default movement pose while heading to cover.
    /// </summary>
    public override void OnGoto(IBlindage blindage)
    {
        combatantAnimation.CrossFade(runAnim, .1f);
    }

    public override IEnumerator CrouchC()
    {
        return base.CrouchC();
    }
}
