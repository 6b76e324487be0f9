using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;

/// <summary>
/// An enemy soldier run by its behaviour tree, with a head tag (infoTag) that shows when the player
/// aims at it.
/// </summary>
public class AISoldierController : AbsSoldierController
{
    [HideInInspector] public AbsUITag infoTag;

    // The cover Start picked; its walk takes the nearest cover still free when the walk starts.
    private AbsBlindage startBlindage;

    /// <summary>
    /// Takes its skills and full health from its character, paces its aim and skills by its rage
    /// as the enemy vehicles do, and heads for the nearest free cover.
    /// </summary>
    public override void Start()
    {
        base.Start();

        messageTickers.AddTicker(MessageType.Aim, 1f * Random.Range(3f, 6f) / characterInfo.rage);
        messageTickers.AddTicker(MessageType.UseGrenade, 1f * Random.Range(10f, 20f) / characterInfo.rage);
        messageTickers.AddTicker(MessageType.UseRpg, 1f * Random.Range(10f, 20f) / characterInfo.rage);
        messageTickers.AddTicker(MessageType.UseHeal, 1f * Random.Range(10f, 20f) / characterInfo.rage);

        foreach (string skillId in new string[] { characterInfo.SkillInfo_ID_1, characterInfo.SkillInfo_ID_2, characterInfo.SkillInfo_ID_3 })
        {
            SkillInfo skillInfo = ShooterData.Instance.GetDataItem<SkillInfo>(skillId);
            if (skillInfo != null)
            {
                AddSkill(AbsSkill.CreateSkill(skillInfo));
            }
        }

        characterInfo.currentHp = this.Get<int>("HP");

        ChangeState(CombatantStateType.Goto, startBlindage = SingletonScript<BlindageManager>.Instance.FindNearestAvailableBlindage(gameObject));
    }

    /// <summary>
    /// The walk Start queued picks its cover again as it starts, among the covers still free then,
    /// so soldiers spawned in one frame each reserve their own; other walks keep their target.
    /// </summary>
    public override IEnumerator GotoC(IBlindage targetBlindage)
    {
        if (targetBlindage != null && targetBlindage == startBlindage)
        {
            startBlindage = null;
            targetBlindage = SingletonScript<BlindageManager>.Instance.FindNearestAvailableBlindage(gameObject);
        }
        return base.GotoC(targetBlindage);
    }

    /// <summary>
    /// An empty gun is reloaded instead of fired; the attack lasts a frame more so the tree takes
    /// the reload over from it.
    /// </summary>
    public override IEnumerator AttackC()
    {
        if (!weapon.CartEnough())
        {
            Reload(weapon);
            yield return null;
            yield break;
        }
        IEnumerator coroutine = base.AttackC();
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
    }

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
