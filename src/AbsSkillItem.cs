/*
 * Item that holds a skill and declares Use, which takes an ISkillUser.
 */
using Jalrinor.Shooter.Skills;

public abstract class AbsSkillItem : AbsItem 
{
    public AbsSkill skill;

    public abstract void Use(ISkillUser user);
}
