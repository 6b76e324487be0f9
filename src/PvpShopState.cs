/// <summary>
/// PvP shop dialog.
/// </summary>
public class PvpShopState : AbsShooterDialogCoroutineUIState
{
    public override string GoName()
    {
        return "pvpshop_01panel";
    }

    /// <summary>
    /// Returns false, as PartFragState and PvpRewardedState do.
    /// </summary>
    public override bool IsShowFeatureView()
    {
        return false;
    }

    /// <summary>
    /// ShooterUIManager's Next and Get look states up by strings of this form.
    /// </summary>
    public override string Key()
    {
        return "STATE_PVP_SHOP";
    }
}
