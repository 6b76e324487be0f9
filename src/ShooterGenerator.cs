using Jalrinor.Datas.Sqlites.Orm;

/// <summary>
/// Builds shooter.db from the shooter's data text, Data/shooter.sql.
/// </summary>
public class ShooterGenerator : Generator
{
    public ShooterGenerator() : base("shooter.sql")
    {
    }
}
