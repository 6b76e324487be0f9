using System.Collections;
using UnityEngine;
using Jalrinor.Shooter.Skills;

/// <summary>
/// An enemy soldier run by its behaviour tree, with a head tag (infoTag) that shows when the player
/// aims at it.
/// </summary>
public class AISoldierController : AbsSoldierController
{
    [HideInInspector] public AbsUITag infoTag;

    /// <summary>
    /// Throws (grenade, heal) or shoulders the RPG, and sets the skill off at the end of the pose:
    /// at the aim point, or on itself for a heal. A null skill (no skill to pick) does nothing.
    /// </summary>
    public override IEnumerator UseSkillC(AbsSkill skill)
    {
        if (skill == null)
        {
            yield break;
        }

        RandomAimPosition();
        string animName = skill is RpgSkill ? currentAnimInfo.rpgAnim : currentAnimInfo.throwAnim;
        combatantAnimation.CrossFade(animName);
        yield return new WaitForSeconds(combatantAnimation.GetAnim(animName).length);

        ShooterMessageHelper.OnType(skill)
            .Case<HealSkill>(theSkill => theSkill.target = this)
            .Case<GrenadeSkill>(theSkill => theSkill.target = GetAimPosition())
            .Case<RpgSkill>(theSkill =>
            {
                theSkill.target = GetAimPosition();
                theSkill.firePosition = rpg.firePosition;
                theSkill.missile = ((Rpg)rpg).missile;
            });
        skill.Start();
    }
}
