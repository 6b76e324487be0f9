namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// A skill its user sets off (the UseSkill state): it starts when used and stops when its work
    /// is done.
    /// </summary>
    public abstract class AbsInitiativeSkill : AbsSkill
    {
    }
}
