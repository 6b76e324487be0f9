using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// A skill slot button: the player uses the skill in that slot when it is ready.
/// </summary>
public class PlayerUseSkillTask : AbsNormalTask
{
    private int index;

    public PlayerUseSkillTask(int index)
    {
        this.index = index;
    }

    public override void OnProccess()
    {
        AbsCombatantController controller = (AbsCombatantController)SingletonScript<GameManager>.Instance.inputController;
        Jalrinor.Shooter.Skills.AbsSkill skill = controller.GetSkill(index);
        if (skill != null && controller.IsSkillAvailable(index))
        {
            controller.ChangeState(CombatantStateType.UseSkill, skill);
        }
    }
}
