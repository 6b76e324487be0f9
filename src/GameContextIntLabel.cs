/// <summary>
/// Int label that, when zeroShow is off, hides zero and negative values.
/// </summary>
public class GameContextIntLabel : GameContextLabel<int>
{
    public bool zeroShow = true;
    public override bool IsShowing(int newValue)
    {
        if(!zeroShow && newValue<=0)
        {
            return false;
        }
        return base.IsShowing(newValue);
    }
}
