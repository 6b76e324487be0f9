/*
 * Members carry implicit values by position, from Aim = 0 through Shield = 19, so inserting one
 * renumbers every member after it.
 */
namespace Jalrinor.Shooter.Messages
{
    public enum MessageType
    {
        Aim,

        Aimed,

        AimedExtra,

        UnAimed,

        IsShow,

        Hitted,

        Damaged,

		Explode,

        UseSkill,

        UseSkill1,
        UseSkill2,
        UseSkill3,
        UseGrenade,
        UseRpg,
        UseHeal,

        UseSkillPassive,
        Warning,
        CanKill,
        IsTarget,
        Shield,
    }
}
