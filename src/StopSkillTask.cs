/*
 * A task that stops the skill it was constructed with when processed, and does nothing if that
 * skill is null.
 */
using Jalrinor.Shooter;
using Jalrinor.Shooter.Skills;
using Jalrinor.Tasks;

public class StopSkillTask : AbsNormalTask
{
    private AbsSkill skill;
    public StopSkillTask(AbsSkill skill)
    {
        this.skill = skill;
    }

    public override void OnProccess()
    {
 	 	if(skill!=null)
        {
            skill.Stop();
        }
    }
}
