namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// Gives the target back skillInfo.num of its full HP, never more than it lacks.
    /// </summary>
    public class HealSkill : AbsInitiativeSkill
    {
        public AbsItem target;

        public override void Start()
        {
            base.Start();
            int hp = target.Get<int>("HP");
            int currentHp = target.Get<int>("CURRENT_HP");
            int heal = UnityEngine.Mathf.Min((int)(hp * skillInfo.num), hp - currentHp);
            new IntOperator("CURRENT_HP", heal, ValueTypeTest.Value, this).Operate(target);
            Stop();
        }
    }
}
