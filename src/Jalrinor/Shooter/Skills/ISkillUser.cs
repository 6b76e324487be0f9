/*
 * Holds AbsSkill instances that are fetched and checked for availability by integer index.
 */
namespace Jalrinor.Shooter.Skills
{
    public interface ISkillUser
    {
        void AddSkill(AbsSkill skill);

        AbsSkill GetSkill(int skillIndex);

        bool IsSkillAvailable(int skillIndex);

        void RemoveSkill(AbsSkill skill);
    }
}
