/// <summary>
/// Energy dialog.
/// </summary>
public class EnergyState : AbsShooterDialogCoroutineUIState
{
    /// <summary>
    /// A fixed panel name; the object shown must carry this exact name.
    /// </summary>
    public override string GoName()
    {
        return "energy_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    /// <summary>
    /// A constant key, the same text on every call.
    /// </summary>
    public override string Key()
    {
        return "STATE_ENERGY";
    }
}
