/// <summary>
/// Moves the WeaponGoList on "_UI" to the next entry when next is true and to the previous one
/// otherwise.
/// </summary>
public class UIWeaponGoNext : AbsShooterNormalTask
{
    private bool next = true;
    public UIWeaponGoNext(bool next)
    {
        this.next = next;
    }
    public override void OnProccess()
    {
        if (next)
        {
            goPool.FindComponent<WeaponGoList>("_UI").Next();
        }
        else
        {
            goPool.FindComponent<WeaponGoList>("_UI").Last();
        }
    }
}
