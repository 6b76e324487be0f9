namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// A skill that works by itself: it starts as soon as its user gets it.
    /// </summary>
    public abstract class AbsPassiveSkill : AbsSkill
    {
    }
}
