/// <summary>
/// Dialog that tells where weapon part fragments come from.
/// </summary>
public class PartFragState : AbsShooterDialogCoroutineUIState
{
    public override string GoName()
    {
        return "partfrag_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override string Key()
    {
        return "STATE_PARTFRAG";
    }
}
