using System;
using Jalrinor.Excel;

namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// A skill of a user (a soldier or a vehicle), made from its SkillInfo: the tag names the class.
    /// Start uses it, Stop ends it, and OnDestroy frees what it made when its user goes away.
    /// </summary>
    public abstract class AbsSkill
    {
        public SkillInfo skillInfo;

        private ISkillUser skillUser;

        public virtual ISkillUser user
        {
            get
            {
                return skillUser;
            }
            set
            {
                skillUser = value;
            }
        }

        /// <summary>
        /// The skill of the class this namespace holds under skillInfo.tag; null for no info or a
        /// tag that names no skill class (such as "EnergyExtra").
        /// </summary>
        public static AbsSkill CreateSkill(SkillInfo skillInfo)
        {
            if (skillInfo == null)
            {
                return null;
            }
            Type type = typeof(AbsSkill).Assembly.GetType(typeof(AbsSkill).Namespace + "." + skillInfo.tag);
            if (type == null || type.IsAbstract || !typeof(AbsSkill).IsAssignableFrom(type))
            {
                return null;
            }
            AbsSkill skill = (AbsSkill)Activator.CreateInstance(type);
            skill.skillInfo = skillInfo;
            return skill;
        }

        public static AbsSkill CreateSkill(string skillInfoId)
        {
            return CreateSkill(ShooterData.Instance.GetDataItem<SkillInfo>(skillInfoId));
        }

        // Each skill does its part in these.
        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
